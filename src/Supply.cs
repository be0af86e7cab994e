using UnityEngine;

/// <summary>
/// Spawns one supplyObject every 30 seconds at a randomly chosen entry of supplyPosition.
/// </summary>
public class Supply : MonoBehaviour 
{
    public GameObject supplyObject;
    public Vector3[] supplyPosition = new Vector3[5];
    private float supplyTime;
	// Use this for initialization
	void Start () 
    {
        supplyTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The timer is reset to the current time, not advanced by 30, so a slow frame moves every
        // later drop back.
        if(Time.time - supplyTime >= 30)
        {
            // The int overload of Random.Range excludes the upper bound, so every index in the
            // array can be chosen; an empty array would throw here.
            Instantiate(supplyObject, supplyPosition[Random.Range(0,supplyPosition.Length)], Quaternion.identity);
            supplyTime = Time.time;
        }
	}
}
