/*
 * Spawns obstacles at this object's height. Every rateSpawn seconds it picks one of nine x
 * positions and one of five prefabs at random and instantiates that prefab there. The interval
 * shrinks at set spawn counts, so spawns speed up over time.
 */
using UnityEngine;

public class Spawn : MonoBehaviour {

	public float rateSpawn;
	private float currentTime;
	public float timeUp;
	public int obsPos;
	private int obs;
	private float x;
	public GameObject a,b,c,d,e;
	private GameObject gameSpawn;
	public float posA,posB,posC,posD,posE,posF,posG,posH,posI;
	private int count;
	public float obsInWave;

	// Use this for initialization
	void Start () {
		currentTime = 0;
		timeUp = 0;
	}
	void FixedUpdate(){
		// In FixedUpdate, Time.deltaTime gives the fixed timestep, so this timer advances at a
		// steady rate.
		currentTime += Time.deltaTime;
		timeUp += Time.deltaTime;
		if(currentTime >= rateSpawn){
			currentTime = 0;
			count ++;
			// The interval drops by 0.15 s at the 20th spawn, another 0.15 s at the 35th, and 0.2
			// s at the 70th, 0.5 s in all; for example, a starting rateSpawn of 1 ends at 0.5.
			if(count == 20){
				rateSpawn -= 0.15f;
			}
			if(count == 35){
				rateSpawn -= 0.15f;
			}
			if(count == 70){
				rateSpawn -= 0.2f;
			}
			// The int overload returns 0 to 499: posA covers 0-100 (101 values), posB to posH take
			// 50 values each, and posI takes 451-499 (49 values).
			obsPos = Random.Range(0,500);
			if(obsPos > 450){
				x = posI;
			}else if(obsPos > 400) {
				x = posH;
			}else if(obsPos > 350) {
				x = posG;
			}else if(obsPos > 300) {
				x = posF;
			}else if(obsPos > 250) {
				x = posE;
			}else if(obsPos > 200) {
				x = posD;
			}else if(obsPos > 150) {
				x = posC;
			}else if(obsPos > 100) {
				x = posB;
			}else{
				x = posA;
			}
			// Returns 0 to 249: e takes 0-50 (51 values), d, c and b take 50 values each, and a
			// takes 201-249 (49 values).
			obs = Random.Range(0,250);
			if(obs > 200){
				GameObject spawnA = Instantiate(a);
				// The spawned object takes this spawner's y and keeps the prefab's own z.
				spawnA.transform.position = new Vector3(x,transform.position.y, spawnA.transform.position.z);
				obsInWave ++;
			}else if(obs > 150){
				GameObject spawnA = Instantiate(b);
				spawnA.transform.position = new Vector3(x,transform.position.y, spawnA.transform.position.z);
				obsInWave ++;
			}else if(obs > 100){
				GameObject spawnA = Instantiate(c);
				spawnA.transform.position = new Vector3(x,transform.position.y, spawnA.transform.position.z);
				obsInWave ++;
			}else if(obs > 50){
				GameObject spawnA = Instantiate(d);
				spawnA.transform.position = new Vector3(x,transform.position.y, spawnA.transform.position.z);
				obsInWave ++;
			}else{
				GameObject spawnA = Instantiate(e);
				spawnA.transform.position = new Vector3(x,transform.position.y, spawnA.transform.position.z);
				obsInWave ++;
			}
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
