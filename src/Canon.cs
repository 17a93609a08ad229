/*
 * Fires bullets taken from an object pool, either straight or homing on a tagged target. Start
 * builds the pool from bulletPrefab and, for player cannons, loads the damage from saved
 * preferences. setFire records the muzzle transform and, after startDelay, runs Fire for the player
 * or the continuousFire loop for the CPU, which stopCPUFire ends. Each shot spawns a pooled Bullet at the
 * muzzle through getBullet and hands it its side, damage and speed.
 */
using UnityEngine;
using System.Collections;

public class Canon : MonoBehaviour {
        public bool isFiredByPlayer = true;
        public Bullet bulletPrefab;

        public float rateOfFire = 0.25f;
        public float angleOfFire = 90f;	

        public int numberOfBullets = 2;
        public float bulletSpeed = 10.0f;

        public Constants.Bullet_Pattern mBulletPattern;


        public float startDelay = 1.0f;

        public float followShotTolerance = 2.0f;

        public bool isTriggerOn = false;


        public bool isPlayerBullet = true;

        private Transform BulletTransform;

        public float mBulletDamage;

        private bool isFiring = false;

        // Use this for initialization
        void Start ()
        {
                if (isFiredByPlayer) {
                        // Only player cannons take their damage from the selected gun's stored
                        // attack; others keep the value set on the component.
                        setBulletDmaage ();
                }
                if (isTriggerOn)
                        triggerOn ();

                // getBullet spawns from this pool, so the pool must exist before any shot, which
                // means setFire should come after Start has run.
                ObjectPool.CreatePool<Bullet> (bulletPrefab);
        }
	
        // Update is called once per frame
        void Update ()
        {
		
        }

        public void triggerOn ()
        {
                isTriggerOn = true;
                if (!isFiring) {
                        isFiring = true;
                }
        }

        public void triggerOff ()
        {
                isTriggerOn = false;
        }

        public void setFire (Transform posTransform)
        {
                // getBullet reads this transform for every shot, so it must be set before any
                // firing happens.
                BulletTransform = posTransform;
                if (isFiredByPlayer) {
                        Invoke ("Fire", startDelay);
                } else {
                        StartCoroutine ("continuousFire", startDelay);
                }
        }

        public void stopCPUFire ()
        {
                StopCoroutine ("continuousFire");
        }

        private void Fire ()
        {
                if (!gameObject.activeSelf)
                        return;

                switch (mBulletPattern) {
                        case Constants.Bullet_Pattern.STRAIGHT:
                                straightFire ();
                                break;
                        case Constants.Bullet_Pattern.FOLLOW:
                                followFire ();
                                break;
                }

                if (!isTriggerOn) {
                        isFiring = false;
                }
        }

        private IEnumerator continuousFire (float delay)
        {
                yield return new WaitForSeconds (delay);
                // Runs until stopped by name in stopCPUFire, one Fire per rateOfFire seconds; with
                // 0.25 that is four shots a second.
                while (true) {
                        Fire ();
                        yield return new WaitForSeconds (rateOfFire);
                }
        }

        private void straightFire ()
        {
                Bullet temp;
                temp = getBullet ();
                temp.shootSpeed = bulletSpeed;
                temp.fire ();
        }

        private void followFire ()
        {
                GameObject targetObject;

                // Player cannons aim at the first object tagged enemy, others at the Player; with
                // no such object the shot is skipped and no bullet is taken from the pool.
                if (isFiredByPlayer)
                        targetObject = GameObject.FindGameObjectWithTag ("enemy");
                else
                        targetObject = GameObject.FindGameObjectWithTag ("Player");

                if (targetObject == null)
                        return;

                Bullet temp;
                temp = getBullet ();
                temp.shootSpeed = bulletSpeed;


                temp.startFollowShot (targetObject, bulletSpeed, followShotTolerance);
        }

        private Bullet getBullet ()
        {
                Bullet temp;
                temp = ObjectPoolExtensions.Spawn<Bullet> (bulletPrefab, BulletTransform.position, BulletTransform.rotation);
                temp.onSpawn (isPlayerBullet, mBulletDamage);
                return temp;
        }

        private void setBulletDmaage ()
        {
                mBulletDamage = PreferenceManager.getAirGunAttack (Constants.currentSelectedGunAttack);
        }

}
