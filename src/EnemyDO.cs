/*
 * An enemy's tunables, copied from its spawn template when it spawns: health, walking speed, the
 * distance at which it stops to fire, the damage and the seconds between its shots, and the seconds
 * before a dead enemy is recycled.
 */
[System.Serializable]
public class EnemyDO {
	public float health = 100f;
	public float moveSpeed = 3f;
	public float stopDistance = 10f;
	public float fireDamage = 5f;
	public float fireRate = 2f;
	public float recycleDelay = 3f;

	public void copyValues(EnemyDO other) {
		health = other.health;
		moveSpeed = other.moveSpeed;
		stopDistance = other.stopDistance;
		fireDamage = other.fireDamage;
		fireRate = other.fireRate;
		recycleDelay = other.recycleDelay;
	}
}
