/*
 * Drives a shooting star Animator between its idle and Fly bools. RunAnim starts the flight and,
 * if the support character is active, calls DisplaySupportChar one second later, which sets the
 * star back to idle and hides that character.
 */
using UnityEngine;
using System.Collections;

public class shootingstarAnimControll : MonoBehaviour {

	public AnimationState anim;
	public Animator cachedAnimation;
	public AnimatorStateInfo stateinfo;
	public bool animState = false;

	// Use this for initialization
	void Start () {
		cachedAnimation = GetComponent<Animator>();
		cachedAnimation.SetBool("idle", true);
	}

	void OnEnable ()
	{
		// Needed because Unity runs OnEnable before Start on the first enable, when
		// cachedAnimation is still unassigned.
		if (cachedAnimation != null) {
			cachedAnimation.SetBool ("idle", true);
		}
	}
	// Update is called once per frame
	void Update () {
		
	
		// Refreshes the layer-0 state info each frame; this relies on Start having assigned
		// cachedAnimation.
		stateinfo=cachedAnimation.GetCurrentAnimatorStateInfo(0);
		


	
	}

	public void RunAnim()
	{
		animState = true;
		cachedAnimation.SetBool("idle", false);
		cachedAnimation.SetBool ("Fly", true);
		// Checked with activeSelf, so a character whose parent is inactive still schedules the
		// call.
		if(MainGame.instance.supportCharacter.activeSelf)
			Invoke("DisplaySupportChar",1.0f);
			
	}

	void DisplaySupportChar()
	{
		// Checked again after the delay, using activeInHierarchy, because the character or a
		// parent may have been hidden in the meantime.
		if (MainGame.instance.supportCharacter.activeInHierarchy) {
			cachedAnimation.SetBool ("Fly", false);
			cachedAnimation.SetBool ("idle", true);
			StartCoroutine (wait ());
			MainGame.instance.supportCharacter.SetActive (false);
		}
	}

	IEnumerator wait(){
		yield return new WaitForEndOfFrame();
	}
}
