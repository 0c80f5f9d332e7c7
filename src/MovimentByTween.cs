/*
 * Builds iTween argument tables from inspector fields: the component sends its start-point table
 * to iTween every frame, and the serializable data class assembles a table from the chosen axes,
 * duration, loop and ease settings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class MovimentByTween : MonoBehaviour {

	public List<TweenData> transitions;
	public Transform initialPosition;
	public float initialDuration;
	public Transform finalPosition;
	public float finalDuration;
	private Hashtable initialHt = new Hashtable();
	private Hashtable finalHt = new Hashtable();
	// Use this for initialization
	void Start () {
		// Filled once in Start, so later moves of the initial Transform are not picked up.
		initialHt.Add("x",initialPosition.position.x);
		initialHt.Add("y",initialPosition.position.y);
		initialHt.Add("z",initialPosition.position.z);
		initialHt.Add("time",initialDuration);
	}
	
	// Update is called once per frame
	void Update () {
		 
			// Handed the same table every frame, so the running move goes on.
			iTween.MoveTo(this.gameObject, initialHt);
		
	}
}
[System.Serializable]
public class TweenData {
	public Transform position;
	public bool moveAxysX;
	public bool moveAxysY;
	public bool moveAxysZ;
	public float duration;
	public bool ignoreTimeScale;
	public Hashtable Ht;
	public iTween.LoopType Looping;
	public iTween.EaseType MoveType;
	/// <summary>
	/// Replaces any earlier table, so calling it again after the target moves picks up the new
	/// position; unchecked axes get no key at all.
	/// </summary>
	public void InitHT(){
	Ht = new Hashtable();
	if(moveAxysX){
		Ht.Add("x",position.position.x);
	}
	if(moveAxysY){
		Ht.Add("y",position.position.y);
	}
	if(moveAxysZ){
		Ht.Add("z",position.position.z);
	}
	Ht.Add("time",duration);
	Ht.Add("ignoretimescale",ignoreTimeScale);
	Ht.Add("looptype",Looping);
	Ht.Add("easetype",MoveType);
	}
}
