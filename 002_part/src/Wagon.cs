using UnityEngine;

public class Wagon : MonoBehaviour {

	private Transform tr;
	private GameObject center;
	private Train trainScript;
	
	void Start () {
		tr = this.transform;
		center = GameObject.Find("center");
		// Assumes one object is tagged train; the wagon follows that train's runTrain flag.
		GameObject train = GameObject.FindWithTag("train");
		
		trainScript = train.GetComponent<Train>();
	}
	
	// LateUpdate runs after every Update, so the wagon moves in the same frames as the train
	void LateUpdate () {
			if(trainScript.runTrain){
				// Angle and centre must match Train so the wagons keep their spacing.
				tr.RotateAround(center.transform.position,Vector3.up,-20*Time.deltaTime);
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
