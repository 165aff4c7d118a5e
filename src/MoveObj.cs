/*
 * Moves objeto back and forth between posicoes[0] and posicoes[1] at a constant speed,
 * interpolating from the time the current leg began. movimento1 and movimento2 choose the leg and
 * reset its clock and length.
 */
using UnityEngine;

public class MoveObj : MonoBehaviour {
	public Transform posInicial;
	public Transform[] posicoes;
	public int movimento;
	public float speed;
	private float startTime;
	private float journeyLength;
	public Transform objeto;

	// Use this for initialization
	void Start () {
		movimento1();
	}
	
	// Update is called once per frame
	void Update () {

	}
	void FixedUpdate(){
		float distCovered = (Time.time - startTime) * speed;
		// fracJourney rises from 0 to 1 over a leg; for example, a 4-unit leg at speed 2 reaches 1
		// after 2 s. Lerp clamps values past 1, so the end position is reached exactly and the
		// equality check can switch legs.
		float fracJourney = distCovered / journeyLength;
		switch (movimento)
		{
		case 1:
			objeto.position = Vector3.Lerp(posicoes[0].position, posicoes[1].position, fracJourney);
			if(objeto.position == posicoes[1].position){
				movimento2();
			}
			break;
		case 2:
			objeto.position = Vector3.Lerp(posicoes[1].position, posicoes[0].position, fracJourney);
			if(objeto.position == posicoes[0].position){
				movimento1();
			}
			break;
		}
	}
	void movimento1(){
		movimento = 1;
		// Each outbound leg first snaps posicoes[0] back to posInicial, so the start point is
		// reset on every cycle.
		posicoes[0].position = posInicial.position;
		objeto.position = posicoes[0].position;
		startTime = Time.time;
		journeyLength = Vector3.Distance(posicoes[0].position, posicoes[1].position);
	}
	void movimento2(){
		movimento = 2;
		startTime = Time.time;
		journeyLength = Vector3.Distance(posicoes[1].position, posicoes[0].position);
	}
}
