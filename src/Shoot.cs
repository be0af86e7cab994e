/*
 * Turns fire-button touches and the space key into attacks by the weapon currently selected in the
 * SwitchWeapon component. Update looks up a method name in weaponInfo.gunVoid at the current gunId
 * and runs it through Invoke, so each entry there must name one of the firing methods in this
 * class. Those methods read the per-weapon arrays (ammo, fireRate, accuracy, range, damage,
 * weapon) at index gunId, and they share one lastShootTime that gates shots by the weapon's fire
 * interval. Hitscan weapons cast a ray and call Damage on the Health of objects tagged "zombie",
 * while grenades and mines spawn prefabs.
 */
using UnityEngine;

public class Shoot : MonoBehaviour {
    private GUITexture shootButton;
	/// <summary>
	/// Shared by every weapon, so a shot with one gun also delays the next shot after switching,
	/// measured against the new gun's interval.
	/// </summary>
	private float lastShootTime;
	private SwitchWeapon weaponInfo;

    // Effects
    private ParticleEmitter gunBullet;
    private ParticleEmitter gunFire;
    public GameObject grenade;
    public GameObject mine;

    private void Start()
    {
        // These named scene objects must exist when Start runs, because the lookups are chained
        // straight into GetComponent.
        shootButton = GameObject.Find("fire-button").GetComponent<GUITexture>();
        // weapon info
		weaponInfo = GameObject.Find("SwitchWeapon").GetComponent<SwitchWeapon>();
        // gun effects
        gunBullet = GameObject.Find("gunbullet").GetComponent<ParticleEmitter>();
        gunFire = GameObject.Find("gun-fire").GetComponent<ParticleEmitter>();
    }

// Shoot methods for each weapon

    private void SingleBulletShoot()
    {
        // Gun 0 fires whatever its ammo count; every other gun needs at least one round.
        if (weaponInfo.ammo[weaponInfo.gunId]>0 || weaponInfo.gunId==0)
        {
			// simulation of fire rate, 0.1f means 600 bullets/minute
            if (Time.time - lastShootTime >= weaponInfo.fireRate[weaponInfo.gunId])
            {
				// shoot accuracy, it's around x-axis
                float random = Random.Range(-weaponInfo.accuracy[weaponInfo.gunId],weaponInfo.accuracy[weaponInfo.gunId]);
                
				// partical emitter, local velocity:binged to the object, velocity: binged to the world
                gunBullet.localVelocity = new Vector3(random*50, 0, 50);
                // set the weapon range
                gunBullet.maxEnergy = weaponInfo.range[weaponInfo.gunId]/50f;
                // Equal min and max energy give every tracer the same lifetime: with range 20 it
                // is 20/50 = 0.4 s, and at the forward speed of 50 it covers about 20 units, so
                // the tracer ends at the weapon's range.
                gunBullet.minEnergy = gunBullet.maxEnergy;
                // The muzzle flash is moved to the current weapon before emitting, and the ray
                // below starts from this same point.
                gunFire.transform.position = weaponInfo.weapon[weaponInfo.gunId].transform.position;

                // emitter emits particles explicitly via calling Emit()
                gunBullet.maxEmission = 2;
				gunFire.Emit ();
				gunBullet.Emit ();

                // sound
                if(!weaponInfo.weapon[weaponInfo.gunId].GetComponent<AudioSource>().isPlaying)
                {
                    weaponInfo.weapon[weaponInfo.gunId].GetComponent<AudioSource>().Play();
                }

                // The direction (random, 0, 1) is the tracer velocity divided by 50, so the hit
                // test follows the visible bullet; with accuracy 0.1 the sideways angle stays
                // within about 5.7 degrees.
                Ray ray = new Ray(gunFire.gameObject.transform.position, gunFire.gameObject.transform.TransformDirection(random, 0, 1));
                RaycastHit hit;
                // A miss leaves hit with a null transform, which the check below filters out.
                if (Physics.Raycast(ray, out hit))
                {
                }
			// if aim at zombie, give damage
            if (hit.transform != null && hit.distance <= weaponInfo.range[weaponInfo.gunId] && hit.transform.gameObject.tag == "zombie")
            {
                Health health = hit.transform.gameObject.GetComponent<Health>();
                // A target whose health is already zero or below takes no further damage.
                if(health.health>0)
                {
                    health.Damage(weaponInfo.damage[weaponInfo.gunId]);
                }
            }

                // The cooldown timer and the ammo count change only when a shot was actually
                // fired.
                lastShootTime = Time.time;
                weaponInfo.ammo[weaponInfo.gunId]--;
            }
        }
    }

    private void ShotgunShoot()
    {
        // Unlike the single-bullet method, no weapon is exempt from the ammo check here.
        if (weaponInfo.ammo[weaponInfo.gunId] > 0)
        {
            if (Time.time - lastShootTime >= weaponInfo.fireRate[weaponInfo.gunId])
            {
                //particle
                gunFire.transform.position = weaponInfo.weapon[weaponInfo.gunId].transform.position;
                gunFire.Emit();
                weaponInfo.weapon[weaponInfo.gunId].GetComponent<AudioSource>().Play();

                // Five pellets, each with its own random spread and ray, so one zombie can be
                // damaged up to five times by a single shot.
                for (int i=1;i<=5;i++)
                {
                    float random = Random.Range(-weaponInfo.accuracy[weaponInfo.gunId], weaponInfo.accuracy[weaponInfo.gunId]);
                    gunBullet.localVelocity = new Vector3(random * 50, 0, 50);
                    gunBullet.maxEnergy = weaponInfo.range[weaponInfo.gunId] / 50f;
                    gunBullet.minEnergy = gunBullet.maxEnergy;

                    // gunshot raycast
                    RaycastHit hit;
                    if (Physics.Raycast(gunFire.gameObject.transform.position, gunFire.gameObject.transform.TransformDirection(random, 0, 1), out hit))
                    {

                    }

                    // if aim at zombie, give damage
                    if (hit.transform != null && hit.distance <= weaponInfo.range[weaponInfo.gunId] && hit.transform.gameObject.tag == "zombie")
                    {
                        Health health = hit.transform.gameObject.GetComponent<Health>();
                        if (health.health > 0)
                        {
                            health.Damage(weaponInfo.damage[weaponInfo.gunId]);
                        }
                    }
                }
               
                // A whole blast of five pellets costs one round and starts one cooldown.
                lastShootTime = Time.time;
			weaponInfo.ammo[weaponInfo.gunId]--;
            // Emit runs once after the loop, so the tracer uses the velocity and energy set for
            // the last pellet.
            gunBullet.Emit();
            }
        }
    }

	//flame thrower
	private void FlameThrower()
	{
		if (weaponInfo.ammo[weaponInfo.gunId]>0) {
			ParticleEmitter flame;
			// The flame comes from an emitter on the weapon object itself, not from the shared
			// gunBullet.
			flame = weaponInfo.weapon [weaponInfo.gunId].GetComponent<ParticleEmitter> ();
			// worldVelocity is in world space, so forward is converted from this object's local
			// space and scaled by range: range 5 gives 5 units per second.
			flame.worldVelocity = transform.TransformDirection(Vector3.forward * weaponInfo.range[weaponInfo.gunId]);
			// Flame is emitted on every call while ammo remains, but the block below takes at most
			// one round per fireRate interval, so held fire drains ammo at a fixed rate.
			flame.Emit ();

			if (Time.time - lastShootTime >= weaponInfo.fireRate[weaponInfo.gunId]) {
				lastShootTime = Time.time;
				weaponInfo.ammo[weaponInfo.gunId]--;
			}

            // sound
            if (!weaponInfo.weapon[weaponInfo.gunId].GetComponent<AudioSource>().isPlaying)
            {
                // Play is called only when the clip has stopped, so continuous fire does not
                // restart the sound every frame.
                weaponInfo.weapon[weaponInfo.gunId].GetComponent<AudioSource>().Play();
            }
		}

	}

    // grenade
    private void Grenade()
    {
        // Grenade and Mine are limited by ammo and the cooldown.
        if (weaponInfo.ammo[weaponInfo.gunId] > 0 && Time.time - lastShootTime >= weaponInfo.fireRate[weaponInfo.gunId])
        {
            // The prefab appears at the weapon's position and rotation; nothing in this class
            // moves or tracks it afterwards.
            Instantiate(grenade, 
                        weaponInfo.weapon[weaponInfo.gunId].transform.position, 
                        weaponInfo.weapon[weaponInfo.gunId].transform.rotation);

            weaponInfo.ammo[weaponInfo.gunId]--;
            lastShootTime = Time.time;
        }

    }

    // mine
    private void Mine()
    {
        if (weaponInfo.ammo[weaponInfo.gunId] > 0 && Time.time - lastShootTime >= weaponInfo.fireRate[weaponInfo.gunId])
        {
            // Same placement as the grenade, using the mine prefab.
            Instantiate(mine,
                        weaponInfo.weapon[weaponInfo.gunId].transform.position,
                        weaponInfo.weapon[weaponInfo.gunId].transform.rotation);

            weaponInfo.ammo[weaponInfo.gunId]--;
            lastShootTime = Time.time;
        }
    }

	// Update is called once per frame
	private void Update () 
	{
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++ )
            {
                // if touch fire button, fire!
                if (shootButton.HitTest(Input.GetTouch(i).position))
                {
					// Any touch over the button fires in every frame it is held, whatever its
					// phase; the fireRate check inside each method limits how often ammo is spent.
					Invoke(weaponInfo.gunVoid[weaponInfo.gunId], 0);
                }
            }
        }
		// PC keybord input
		if (Input.GetKey (KeyCode.Space)) 
		{
			// Holding Space behaves like holding the on-screen button.
			Invoke (weaponInfo.gunVoid[weaponInfo.gunId], 0);
		}
	}

}
