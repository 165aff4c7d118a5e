/*
 * Moves a 2D enemy downward half a second after it starts, with eneNumb choosing a straight fall
 * or a spinning diagonal drift. It destroys itself when its trigger touches an object tagged Wall.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	private Rigidbody2D rbE; 

	public float speedE;
	public int eneNumb;

	void Start () {
		rbE = GetComponent<Rigidbody2D> ();
		Invoke("GoDown",0.5f);
	}
	void Update () {
		if(eneNumb == 2){
			transform.Rotate(Vector3.back*2);
		}
		if(eneNumb == 3){
			transform.Rotate(Vector3.forward*2);
		}
	}
	void GoDown(){
		// Values of eneNumb outside 0 to 3 match no case, so the body keeps whatever velocity it
		// already had.
		switch (eneNumb)
			{
			case 0:
				rbE.velocity = new Vector2(rbE.velocity.x, -speedE); 
				break;
			case 1:
				rbE.velocity = new Vector2(rbE.velocity.x, -speedE); 
				break;
			case 2:
				rbE.velocity = new Vector2(speedE, -speedE); 
				break;

			case 3:
				rbE.velocity = new Vector2(-speedE, -speedE); 
				break;
			}
	}
	void OnTriggerEnter2D(Collider2D col) {
		switch (col.tag)
			{
			case "Wall":
				Destroy(this.gameObject,0);
				break;
			}
	}
}
