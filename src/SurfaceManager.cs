/*
 * Maps collider tags to SurfaceEffect assets and spawns the hit feedback for them. spawnEffect
 * creates the particle prefab and plays a random clip through the attached AudioSource. spawnFlesh
 * also places a random decal, parents it to the hit object and destroys it after five seconds.
 * Every entry whose tag matches fires, so a duplicated tag spawns its effects twice, and an
 * unmatched tag spawns nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SurfaceManager : SingeltonBase<SurfaceManager>
{
  
    [System.Serializable]
    public struct SurfaceEffectObject
    {
        public string tag;
        public SurfaceEffect effect;
    }

    public SurfaceEffectObject[] SEO;

    GameObject decal;
    GameObject bulletDust;

    AudioSource audioSource;
    float DestroyDelayTime = 5f;

	// Use this for initialization
	void Start ()
    {
        audioSource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void spawnEffect(RaycastHit hit)
    {
        foreach (SurfaceEffectObject seo in SEO)
        {
            if (hit.collider.tag.Equals(seo.tag))
            {
                bulletDust = GameObject.Instantiate(seo.effect.FX, hit.point, Quaternion.LookRotation(hit.normal)) as GameObject;

                // Integer Random.Range excludes its maximum, so any clip from 0 to Length - 1 can
                // be picked. An empty SFX array makes the index throw.
                audioSource.PlayOneShot(seo.effect.SFX[Random.Range(0, seo.effect.SFX.Length)]);
            }
        }
    }

    public void spawnFlesh(RaycastHit hit, GameObject parentObject)
    {
        foreach (SurfaceEffectObject seo in SEO)
        {
            if (hit.collider.tag.Equals(seo.tag))
            {
                // The decal is placed just below the hit point and then turned to face along the
                // surface normal.
                decal = GameObject.Instantiate(seo.effect.Decal[Random.Range(0,seo.effect.Decal.Length)], new Vector3(hit.point.x, hit.point.y - 0.1101527f , hit.point.z), Quaternion.Euler(hit.normal)) as GameObject;
                decal.transform.rotation = Quaternion.LookRotation(hit.normal);
                // The decal is destroyed on a timer even though it is parented, so it never
                // outlives DestroyDelayTime.
                StartCoroutine(DestroyAfterTime(decal));


                if (Constants.bloodHitParticle)
                {
                    // The shared blood particle, when set, is moved under the hit object as well
                    // so that it follows that object.
                    Constants.bloodHitParticle.transform.SetParent(parentObject.transform);
                }
                decal.transform.SetParent(parentObject.transform);

                bulletDust = GameObject.Instantiate(seo.effect.FX, hit.point, Quaternion.LookRotation(hit.normal)) as GameObject;

                audioSource.PlayOneShot(seo.effect.SFX[Random.Range(0, seo.effect.SFX.Length)]);


            }
        }
    }

    /// <summary>
    /// Destroys the object after DestroyDelayTime seconds. If this manager's GameObject is
    /// deactivated or destroyed first, the coroutine stops and the object stays.
    /// </summary>
    IEnumerator DestroyAfterTime(GameObject ObjectToDestroy)
    {
        yield return new WaitForSeconds(DestroyDelayTime);
        GameObject.DestroyObject(ObjectToDestroy);
    }
   
}
