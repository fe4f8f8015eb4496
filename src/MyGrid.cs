/*
 * Drives a horizontal pet-icon carousel. Icons sit at SmallSize steps inside MoveObject. After
 * ClickOn sets isMove, mouse drags move MoveObject along x. On release, the icon nearest the
 * centre (icon x plus container x closest to zero) becomes CloserObject. The snap step then tweens
 * MoveObject to minus that icon's x and updates PetmodelView's CurrentPetIndex and view data.
 * CountSize scales icons every frame according to their distance from the centre.
 */
using UnityEngine;

public class MyGrid : MonoBehaviour {
	
	public bool RepositionNow = false;
	
	public Camera MyCamera;
	
	public PetmodelView MyPetModelView;
	
	
	
	public GameObject MoveObject;
	
	
	private GameObject MidObject;
	
	public float SmallSize = 145F;
	
	public float BigSize = 145F;
	

	/// <summary>
	/// Distance from the centre beyond which icons stay at 0.8 scale.
	/// </summary>
	private float m_disLimit = 200;
	
	/// <summary>
	/// Last icon snapped to, so a repeat snap to the same icon skips the index update.
	/// </summary>
	private GameObject OldCloserObj;
	
	private GameObject CurrentCloserObj;
	
	private GameObject m_closerObj;
	
	private int index;
	
	private bool isMove = false;
	
	
	private Vector3 StartPoint;
	
	private Vector3 OldMovePoint;
	
	/// <summary>
	/// One-shot snap request: it is set by a drag release or by an icon click, and MouseAction
	/// clears it after handling.
	/// </summary>
	public GameObject CloserObject
	{
		get
		{
			return m_closerObj;
		}
		set
		{
			m_closerObj = value;
		}
	}
	
	void OnEnable()
	{
		// Forces a one-time layout on the next Update and requests a snap back to the current pet.
		RepositionNow = true;
		if(MyPetModelView.ThePetList != null && MyPetModelView.ThePetList.Count > 0)
		{
			CloserObject = MyPetModelView.ThePetList[MyPetModelView.CurrentPetIndex].IconObject;
		}
	}
	// Update is called once per frame
	void Update () {
		
		if(MyPetModelView.ThePetList != null)
		{
			CountSize();
		}
		if(RepositionNow && MyPetModelView.ThePetList != null)
		{
			Reposition();
			RepositionNow = false;
		}
		
		MouseAction();
		
	}
	
	void MouseAction()
	{
		if (Input.GetMouseButtonDown(0))
		{
			
			OldMovePoint = Input.mousePosition;
			StartPoint = Input.mousePosition; 
		}
		
		// Dragging moves the container only along x, by the mouse delta since the last frame.
		if(Input.GetMouseButton(0) && isMove)
		{
			MoveObject.transform.localPosition += new Vector3(Input.mousePosition.x - OldMovePoint.x,0F,0F);
			OldMovePoint = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp(0))
		{
		    
			// Linear search over all pets for the smallest absolute on-screen x; ties keep the
			// earlier pet.
			if(isMove && MyPetModelView.ThePetList.Count > 0)
			{
				
				float shortes = 100000000F;
				GameObject closerObj = CurrentCloserObj;
				for (int i = 0 ; i< MyPetModelView.ThePetList.Count;i ++)
				{
					if(shortes > Mathf.Abs(MyPetModelView.ThePetList[i].IconObject.transform.localPosition.x + MoveObject.transform.localPosition.x))
					{
						shortes = Mathf.Abs(MyPetModelView.ThePetList[i].IconObject.transform.localPosition.x + MoveObject.transform.localPosition.x);
						closerObj = MyPetModelView.ThePetList[i].IconObject;
					}
				}
				
				// A release with no mouse movement since the press leaves the snap target unset.
				if(Mathf.Abs(StartPoint.x - Input.mousePosition.x) > 0)
				{
					CloserObject = closerObj;
				}
			}
			OldMovePoint = new Vector3(0F,0F,0F);
			
			StartPoint = new Vector3(0F,0F,0F);
			
			isMove = false;
		}
		
		
		if(CloserObject != null)
		{
			// The snap is skipped if the container is already centred on the target; CloserObject
			// is cleared either way.
			if(MoveObject.transform.localPosition.x != -CloserObject.transform.localPosition.x)
			{
				Vector3 targetV = new Vector3(-CloserObject.transform.localPosition.x,MoveObject.gameObject.transform.localPosition.y,MoveObject.gameObject.transform.localPosition.z);
				TweenPosition.Begin(MoveObject.gameObject,.2F,targetV);
				if(OldCloserObj != CloserObject)
				{
					CurrentCloserObj = CloserObject;
					// Finds the pet whose icon is the target, then stores its index.
					MyPetModelView.CurrentPetIndex = MyPetModelView.ThePetList.IndexOf(MyPetModelView.ThePetList.Find(delegate(PetItemData item) { return item.IconObject == CloserObject; }));
					MyPetModelView.SetPetViewData();
					
				}
				OldCloserObj = CloserObject;
			}
			CloserObject = null;
			
		}
		
	}
	
	
	/// <summary>
	/// Places pet i at local x SmallSize * i, so index 2 sits at 290 with the default 145.
	/// </summary>
	void Reposition()
	{
		for(int i = 0 ; i < MyPetModelView.ThePetList.Count ; i++)
		{
			MyPetModelView.ThePetList[i].IconObject.transform.localPosition = new Vector3(SmallSize * i,0F,0F);
		}
	}
	
	
	void CountSize()
	{
		foreach(PetItemData TheData in MyPetModelView.ThePetList)
		{
			GameObject TheObject = TheData.IconObject;
			float disCenter = Mathf.Abs(TheObject.transform.localPosition.x + MoveObject.transform.localPosition.x);
			if(disCenter > m_disLimit)
			{
				TheObject.transform.localScale = new Vector3(0.80F,0.80F,1F);
			}
			else
			{
				
				// For example, disCenter 100 gives (1 - 0.5) * 0.2 + 0.8 = 0.9.
				TheObject.transform.localScale = ((1F - disCenter / m_disLimit) * 0.2F + 0.8F) * new Vector3(1F,1F,1F);
			}
			
		}
	}
	
	void LeftTurn()
	{
		// Steps back one pet but stops at 0 without refreshing.
		MyPetModelView.CurrentPetIndex --;
		if(MyPetModelView.CurrentPetIndex < 0)
		{
			MyPetModelView.CurrentPetIndex = 0;
			return;
		}
		else
		{
			RefreshPet();
		}
	}
	
	void RightTurn()
	{
		// Steps forward one pet but stops at the last index without refreshing.
		MyPetModelView.CurrentPetIndex ++;
		if(MyPetModelView.CurrentPetIndex > MyPetModelView.ThePetList.Count -1 )
		{
			MyPetModelView.CurrentPetIndex = MyPetModelView.ThePetList.Count -1;
			return;
		}
		else
		{
			RefreshPet();
		}
	}
	
	
	void RefreshPet()
	{
		GameObject closerObject = MyPetModelView.ThePetList[MyPetModelView.CurrentPetIndex].IconObject;
		Vector3 targetV = new Vector3(-closerObject.transform.localPosition.x,MoveObject.gameObject.transform.localPosition.y,MoveObject.gameObject.transform.localPosition.z);
		TweenPosition.Begin(MoveObject.gameObject,.2F,targetV);
		MyPetModelView.SetPetViewData();
	}
	
	private void ClickOn()
	{
		isMove = true;
	}
	
}
