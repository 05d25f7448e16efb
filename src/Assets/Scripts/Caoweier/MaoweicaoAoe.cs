/*
 * Projectile or spray spawned by the final attack. A nonzero hitDirection, set by the spawner
 * right after Instantiate, sends it at hitVelocity and turns it that way; e.g. (0,2) gives
 * velocity (0,7) and a 90 degree rotation. It spawns each Aoes entry at the matching aoepoints
 * entry. When aoeaudio is set, it plays the clip and Update destroys the object once playback
 * ends.
 */
using UnityEngine;

public class MaoweicaoAoe : trueBullet//猫薇草喷射的AOEh或者喷吐物
{
    public Vector2 hitDirection;
    public float hitVelocity=7f;
    public GameObject[] Aoes;
    public Transform[] aoepoints;
    public AudioClip aoeaudio;
    private AudioSource audiosrc;
    protected override void Start() {
        base.Start();
        if(hitDirection!=new Vector2(0,0)){
            Vector2 velocity = hitDirection.normalized * hitVelocity;
            GetComponent<Rigidbody2D>().velocity=velocity;
            float rotationZ = Mathf.Atan2(velocity.y,velocity.x)*Mathf.Rad2Deg;
            transform.rotation=Quaternion.AngleAxis(rotationZ,Vector3.forward);
        }
        audiosrc=GetComponent<AudioSource>();
        for(int i=0;i<Aoes.Length;i++){
            Instantiate(Aoes[i],aoepoints[i].position,Quaternion.identity);
        }
        if(aoeaudio!=null){
            audiosrc.clip=aoeaudio;
            audiosrc.Play();
        }
    }
    void Update()
    {
        if(aoeaudio!=null){
            if(!audiosrc.isPlaying){
                Destroy(gameObject);
            }
        }
    }
}
