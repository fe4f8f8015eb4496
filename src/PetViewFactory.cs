/*
 * Builds pet objects from prefabs matched by name to PetModel.AvatarName, and gives access to
 * itself through the static Instance set in Start.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pet view factory.
/// </summary>
public class PetViewFactory : MonoBehaviour{
	public List<GameObject> PetPrefabs;
	public GameObject EftPetShow;
	public GameObject EftPetHide;

	private static PetViewFactory m_instance;
	public static PetViewFactory Instance{ get { return m_instance; } }

	void Start () {
		m_instance = this;
	}

	/// <summary>
	/// Makes a copy of the matching prefab and hands the model and the follow target to its
	/// PetView.
	/// </summary>
	public void CreatPet(PetModel petModel, Transform target){
		GameObject obj = PetPrefabs.Find(item => (item.name == petModel.AvatarName));
		GameObject instance =  Instantiate (obj) as GameObject;
		PetView view = instance.GetComponent<PetView> ();
		view.Init (petModel, target);
	}

	/// <summary>
	/// Returns the copy with its PetView disabled and not initialised.
	/// </summary>
	public GameObject CreatPet(PetModel petModel){
		GameObject obj = PetPrefabs.Find(item => (item.name == petModel.AvatarName));
		GameObject instance =  Instantiate (obj) as GameObject;
		instance.GetComponent<PetView>().enabled = false;
		return instance;
	}

	/// <summary>
	/// Quality 1 uses a scale of 0.7, quality 2 uses 0.85, and any other quality uses full size.
	/// </summary>
	public Vector3 ScalePetByQuality(PetData data){
		Vector3 scale;
		if(data.Quality == 1){
			scale = new Vector3(0.7f, 0.7f, 0.7f);
		}else if(data.Quality == 2){
			scale = new Vector3(0.85f, 0.85f, 0.85f);
		}else{
			scale = new Vector3(1f, 1f, 1f);
		}

		return scale;
	}

	/// <summary>
	/// Prepares a pet object: child Mod gets a Rigidbody with no gravity and all motion frozen,
	/// plus MyCollider, LucasBody and a 15 by 15 box collider. Child Trigger is tagged Player. Show
	/// and hide effect copies are parented at the pet's origin. Everything, including the pet
	/// itself, starts inactive, and the returned PetViewEffect holds references to all of these
	/// parts.
	/// </summary>
	public PetViewEffect AddEffect(GameObject petObj){
		PetViewEffect petEif = petObj.AddComponent<PetViewEffect> ();
 		GameObject mod = petObj.transform.FindChild ("Mod").gameObject;
		Rigidbody rgd = mod.AddComponent<Rigidbody> ();
		mod.AddComponent<MyCollider> ();
		rgd.useGravity = false;
		rgd.constraints = RigidbodyConstraints.FreezeAll;
		mod.AddComponent<LucasBody> ();
		BoxCollider collider = mod.AddComponent<BoxCollider> ();
		collider.center = new Vector3(0, 7.5f);
		collider.size = new Vector3 (15f, 15f, 1f);
		mod.SetActive (false);
		petEif.Mod = mod;

		GameObject trigger = petObj.transform.FindChild ("Trigger").gameObject;
		trigger.tag = "Player";
		petEif.Trigger = trigger;

		GameObject eftShow = Instantiate (EftPetShow) as GameObject;
		eftShow.transform.parent = petObj.transform;
		eftShow.transform.localPosition = Vector3.zero;
		eftShow.SetActive (false);
		petEif.EffectShow = eftShow;

		GameObject eftHide = Instantiate (EftPetHide) as GameObject;
		eftHide.transform.parent = petObj.transform;
		eftHide.transform.localPosition = Vector3.zero;
		eftHide.SetActive (false);
		petEif.EffectHide = eftHide;
		petObj.SetActive (false);

		return petEif;
	}
}
