/*
 * Attached explosion: at start it spawns each Aoes entry at the aoepoints entry of the same index
 * and plays aoeaudio once; it neither moves nor removes itself.
 */
using UnityEngine;

public class MaoweicaoAoeAttach : MonoBehaviour//猫薇草子弹脚本，用于黏着对象的爆炸，如樱桃炸弹
{
    public GameObject[] Aoes;
    public Transform[] aoepoints;
    public AudioClip aoeaudio;
    private AudioSource audiosrc;
    // Start is called before the first frame update
    void Start()
    {
        audiosrc=GetComponent<AudioSource>();
        for(int i=0;i<Aoes.Length;i++){
            Instantiate(Aoes[i],aoepoints[i].position,Quaternion.identity);
        }
        audiosrc.clip=aoeaudio;
        audiosrc.Play();
    }
}
