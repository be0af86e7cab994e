using UnityEngine;

/// <summary>
/// Pickup that fires when the player comes within 1 unit: index 0 restores health, any other index
/// refills that weapon's ammo.
/// </summary>
public class RandomSupply : MonoBehaviour
{
	Transform player;
	int Id;

	void Start ()
	{
		player = GameObject.Find ("danbo").transform;
	}

	void Update ()
	{

		if (Vector3.Distance(gameObject.transform.position, player.position) < 1) {

			SwitchWeapon switchWeapon = GameObject.Find ("SwitchWeapon").GetComponent <SwitchWeapon>();
			Debug.Log ("Supplied");
			// The int Range excludes maxSize, so the index stays within the ammo arrays.
			Id = Random.Range (0,switchWeapon.maxSize);
			if (Id == 0) {
				DanboHealth health = player.gameObject.GetComponent <DanboHealth>();
				health.health = 100;
			}else{
				switchWeapon.ammo[Id] = switchWeapon.maxAmmo[Id];

			}

			GetComponent <AudioSource>().Play();
			// The short delay lets the sound start; the script stops so it grants only once.
			Destroy (gameObject, 0.1f);
			enabled = false;
		}
	}
}
