/*
 * Sets up a race: detaches helper objects from this spawn point, spawns the selected car at its
 * pose, and builds a fresh GameController wired to that car, the spawn parent and the curved-world
 * pivot. It then loads the game, initialises the player and enables input. FixedUpdate and
 * LateUpdate only forward to GameMgr, so the controller created in Start must exist before they
 * run.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour {

	public static GamePlay Instance;

	public bool openAiCarLight;

	public SpawnParent spawnParent;

	public Transform CameraFollow3;
	public Vector3 follow;

	public GameObject TirggerScoreCar;

	public Transform roads;
	public Transform[] roadWay;  

	public Cubemap cubeMap;

	void Awake(){
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		// Unparenting makes these root objects, so they no longer follow this transform.
		spawnParent.transform.parent = null;
		CameraFollow3.transform.parent = null;
		TirggerScoreCar.transform.parent = null;
		roads.transform.parent = null;
		follow.x = this.transform.position.x;
		follow.y = this.transform.position.y + 7.0f;
		follow.z = 8.05f;

		GameMgr.Instance.over = false;
		// The prefab list is indexed by the current car's id, so it needs an entry at that id.
		GameObject car = Instantiate (GameContext.gameContext.prefabs [CarManager.Instance.CurrentCar.id].gameObject, transform.position, transform.rotation);

		spawnParent.play = car;

		GameMgr.Instance.GameController = new GameController ();
		GameMgr.Instance.GameController.lineCarControl =car.GetComponent<LineCarControl>();

		car.GetComponent<PlayShare>().SetCubeMap(cubeMap);

		CurvedWorld curvedWorld = GameObject.FindObjectOfType<CurvedWorld>();
		curvedWorld.curvedWorld_Controller.pivotPoint = car.transform;
		GameMgr.Instance.GameController.lineCarControl.my_CurvedWorld_Controller = curvedWorld;

		GameMgr.Instance.GameController.spawnParent = spawnParent;
		SetManager.Instance.audioList.Add (GameMgr.Instance.GameController.lineCarControl.lineCarAudio.source);
		if (SoundManager.Instance!=null) {
			SoundManager.Instance.StopBGM ();
		}
		GameMgr.Instance.LoadGame ();
		GameMgr.Instance.GameController.InitPlayer ();
		// The reminder shows only when the count is 1; incrementing it keeps it from showing
		// again.
		if (PlayerManager.Instance.PlayGameNum == 1) {
			PanelBase<PauseViewPresenter>.Instance.CreateReminder ();
			PlayerManager.Instance.PlayGameNum++;
		}


		// InputSystem disables itself in Awake; enabling it here, after the controller and car
		// exist, lets its Update and FixedUpdate run.
		InputSystem.Instance.enabled = true;

		if (SoundManager.Instance!=null) {
			SoundManager.Instance.StopBGM ();
			SoundManager.Instance.PlayBGM ("BGM2");
		}
	}

	void FixedUpdate(){

		GameMgr.Instance.GameUpdate ();
	}

	void LateUpdate(){
		GameMgr.Instance.LateUpdate ();
	}

}
