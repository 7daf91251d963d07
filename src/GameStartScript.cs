using UnityEngine;

[System.Serializable]
public class GameStartScript : MonoBehaviour
{

	public GameObject KingMelonInsultsObject;
	public GameObject Logo;
	public GameObject CopyRight;
	public GameObject PressStart;
	public GameObject Kiwi;
	public GameObject MainCam;
	public float Wait = 2;
	public int Move;
	
	
	void Start ()
	{
		
	}

	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return))
		{
			Destroy(CopyRight.gameObject);
			Destroy(Logo.gameObject);
			Destroy(PressStart.gameObject);
			Kiwi.active = true;	
			MainCam.active = true;
			KingMelonInsultsObject.active = true;
			Destroy(this.gameObject);
			
		}
		Wait-= 2 * Time.deltaTime;
		
		if(Wait<0)
		{
			Logo.active = true;
		}
		// Wait starts at 2, so the slide begins on the first frame; at 2 per second the logo shows
		// after 1 second, the prompt after 12, and Move 2 stops the slide after 32.
		if(Wait<2)
		{
			Move = 1;
		}
		if(Wait<-12)
		{
			CopyRight.active = true;
		}
		if(Wait<-22)
		{
			PressStart.active = true;
		}
		if(Wait<-62)
		{
			Move = 2;
		}
		if(Move == 1){
			Vector3 position = transform.position;
			position.y -= 2 * Time.deltaTime;
			transform.position = position;
			
		}
		
	}
	
}
