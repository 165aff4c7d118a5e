/*
 * Moves a collectable straight down at speedP every frame and destroys it when it touches an
 * object tagged Player, Colector or Wall. When repeatSpawn is set, it also creates one copy of
 * sPoint half a second after starting, at one of the three positions in pos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Point : MonoBehaviour {

	private Rigidbody2D rbP;

	public GameObject sPoint;
	public bool repeatSpawn;

	public float speedP;
	public Transform[] pos;
	private float posPoint;

	// Use this for initialization
	void Start () {
		rbP = GetComponent<Rigidbody2D> ();
		if(repeatSpawn == true){
			StartCoroutine(FSpawn());
		}
	}
	void Update () {
		// Only the vertical velocity is overwritten, so any horizontal velocity is kept.
		rbP.velocity = new Vector2 (rbP.velocity.x, -speedP);
		}

	void OnTriggerEnter2D(Collider2D col){
		switch (col.tag)
			{
								case "Player":
										Destroy(this.gameObject,0);
										break;
					case "Colector":
										Destroy(this.gameObject,0);
										break;
					case "Wall":
										Destroy(this.gameObject,0);
										break;
						}
	}
	IEnumerator FSpawn(){
		yield return new WaitForSeconds(0.5f);
		// The int overload returns 0 to 89: 61-89 (29 values) picks pos[0], 31-60 (30 values)
		// pos[1], and 0-30 (31 values) pos[2]. The copy keeps sPoint's own z.
		posPoint = Random.Range(0,90);
		if(posPoint > 60){
		GameObject spawnPoint = Instantiate(sPoint);
		spawnPoint.transform.position = new Vector3(pos[0].transform.position.x, pos[0].transform.position.y, sPoint.transform.position.z);
		}else if(posPoint > 30){
		GameObject spawnPoint = Instantiate(sPoint);
		spawnPoint.transform.position = new Vector3(pos[1].transform.position.x, pos[1].transform.position.y, sPoint.transform.position.z);
		}else{
		GameObject spawnPoint = Instantiate(sPoint);
		spawnPoint.transform.position = new Vector3(pos[2].transform.position.x, pos[2].transform.position.y, sPoint.transform.position.z);
		}
		
		
		
	}
}
