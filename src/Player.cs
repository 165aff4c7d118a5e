/*
 * Controls the player. Horizontal input plus a drifting mare offset sets the velocity, and W
 * starts a timed jump that disables the colisao object. Touching obstacles or walls runs a death
 * sequence that saves the best score to PlayerPrefs and loads GameOver. The drift is re-rolled
 * each time canCount is set by a coroutine, first after 1 s and then every TimeToChangeMare
 * seconds. Score and record are static; Start resets the score and reloads the record.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player : MonoBehaviour {

	private Rigidbody2D rb; 

	public float axisX;
	public float speed;
	public float mare;
	public float mareNumb;
	private float mareDir;
	public bool canCount;
	private bool dead;
	public float TimeToChangeMare;

	public GameObject colisao;
	public float tempoPulo;
	public bool pulando;
	[Header ("pontos")]
	public static int pontuacao;
	public static int record;
	public Text pontTxt;
	public Text recoTxt;

	private Animator anim;
	private bool move;
	private bool right;
	private bool left;
	private bool jump;
	

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody2D> ();
		anim = GetComponent<Animator> ();
		mare = mareNumb;
		StartCoroutine(CountBegin());
		pontuacao = 0;
		record = PlayerPrefs.GetInt("record");
		dead = false;
	}
	
	// Update is called once per frame
	void Update () {
		recoTxt.text = "recorde  "+record;
		pontTxt.text= "pontuação  "+pontuacao;
		
		axisX = Input.GetAxis ("Horizontal");
		// While jump is true, the walking animation flags stay cleared even if input is held.
		if(axisX != 0 && jump == false){
			move = true;
			if (axisX > 0){
				right = true;
				left = false;
			}else{
				left = true;
				right = false;
			}
		}else{
			move = false;
			right = false;
			left = false;
		}
		if(dead == false){
		if (pulando == false) {
			// mare is added to the steering, so with no input the player still drifts at mare
			// units per second.
			rb.velocity = new Vector2 (speed * axisX + mare, rb.velocity.y);
			if(Input.GetKeyDown(KeyCode.W)){
				rb.velocity = new Vector2 (0, rb.velocity.y);
				StartCoroutine(pulo());
				soundJump();
				}
			}
		}
		if(canCount){
			// The int overload returns 76 to 299: 201-299 (99 values) gives +mareNumb, 101-200
			// (100 values) gives -mareNumb, and 76-100 (25 values) gives no drift.
			mareDir = Random.Range(76,300);
			if(mareDir > 200){
				mare = mareNumb;
				canCount = false;
				StartCoroutine(CountNow());
			}else if(mareDir > 100){
				mare = -mareNumb;
				canCount = false;
				StartCoroutine(CountNow());
			}else{
				mare = 0;
				canCount = false;
				StartCoroutine(CountNow());
			}
		}
		anim.SetBool("move",move);
		anim.SetBool("right",right);
		anim.SetBool("left",left);
		anim.SetBool("jump",jump);
		anim.SetBool("dead",dead);
		
		
	}
	private void OnCollisionEnter2D(Collision2D col){
		switch (col.collider.tag)
							{
		case "Obstaculo":
										// While pulando is true an obstacle hit is ignored, which
										// is how a jump clears obstacles; a Wall collision kills
										// regardless.
										if(pulando == false){
											SoundController.playSound(soundGame.DEATHSONG);
											StartCoroutine(Morte());
										}
										
										break;
								
								case "Wall":
										StartCoroutine(Morte());
										break;
						}
	}
	void OnTriggerEnter2D(Collider2D col) {
		switch (col.tag)
							{
								case "Points":
										pontuacao += 10;
										break;
								case "Obstaculo":
										if(pulando == false){
											SoundController.playSound(soundGame.DEATHSONG);
											StartCoroutine(Morte());
										}
										break;

							}
	}
	IEnumerator CountBegin(){
		yield return new WaitForSeconds(1f);
		canCount = true;
	}
	IEnumerator CountNow(){

		yield return new WaitForSeconds(TimeToChangeMare);
		canCount = true;
	}
	
	IEnumerator Morte (){
		dead = true;
		rb.velocity = new Vector2(0f,0f);
				// The record is saved before the 1.5 s wait, so it is stored before the scene
				// changes.
				if(pontuacao > record){
					record = pontuacao;
					PlayerPrefs.SetInt("record", pontuacao);
					
				}
		
		yield return new WaitForSeconds(1.5f);
		Debug.Log(PlayerPrefs.GetInt("record"));
		SceneManager.LoadScene("GameOver");
		Destroy(gameObject,0);		

	}
	/// <summary>
	/// While the jump lasts, pulando blocks steering and further jumps in Update and makes obstacle
	/// hits harmless; everything is restored after tempoPulo seconds.
	/// </summary>
	IEnumerator pulo(){
			pulando = true;
			jump=true;
			colisao.SetActive(false);		
			yield return new WaitForSeconds(tempoPulo);
			colisao.SetActive(true);
			pulando = false;
			jump=false;
			
	}
	void soundJump(){
		SoundController.playSound(soundGame.JUMPK);
	}
}
