using UnityEngine;


public class Train : MonoBehaviour {

	private Transform tr;
	private GameObject center;
	private BlockBuilderScript bbScript;
	private static AudioClip TrainSound;
	private static AudioSource trainAudioSource;
	
	public bool runTrain;
	
	void Start () {
		tr = this.transform;
		center = GameObject.Find("center");
		bbScript= center.GetComponent<BlockBuilderScript>();
		runTrain = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Any mouse click or tap runs the raycast; train tags alone decide whether it counts.
		if(Input.GetMouseButtonDown(0))
			isTouched();
		
			if(runTrain){
				// Wagons use the same speed and centre, so they stay in line with the train as
				// long as both run in step.
				tr.RotateAround(center.transform.position,Vector3.up,-20*Time.deltaTime);
			}
	}
	
	void isTouched() {
		
		Camera camera = FindCamera();
		RaycastHit hit;
		var ray = camera.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast (ray, out hit, 100))
		{
			// Taps while the menu is open do not toggle the train.
			if(hit.collider.tag == "train" && !bbScript.isInMenu()){
				if(runTrain) {
					runTrain = false;
				} else {
					// The sound source is created on the first start and reused after that, unless
					// the train it was on has been destroyed.
					if (TrainSound == null || !trainAudioSource) {
						TrainSound = Resources.Load("train_sound") as AudioClip;
						trainAudioSource = gameObject.AddComponent<AudioSource>();
						trainAudioSource.clip = TrainSound;
					}
					trainAudioSource.Play();
					runTrain = true;
				}
			}
			
		}
	}
	
	Camera FindCamera() 
	{
		if (camera)
			return camera;
		else
			return Camera.main;
	}
}
