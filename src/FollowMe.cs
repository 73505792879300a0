/*
 * When any collider enters this trigger, plays a one-shot clip, sets FollowLeader on the Swat
 * component of every listed transform, and destroys this object two seconds later.
 */
using UnityEngine;

public class FollowMe : MonoBehaviour {
	public Transform[] AllSwatMan;
	public AudioClip followToYourLeader;
	private AudioSource source;
	// Use this for initialization
	void Start () {
	
		source = gameObject.transform.GetComponent<AudioSource>();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		
		print("Ready to Follow");
		source.PlayOneShot(followToYourLeader);
		int i=0;
		while(i < AllSwatMan.Length){
			AllSwatMan[i].GetComponent<Swat>().FollowLeader = true;
			i++;
		}
		Destroy(gameObject,2f);
	}
}
