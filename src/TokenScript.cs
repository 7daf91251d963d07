/*
 * Makes a spinning token that, on first player contact, shows its GUI image, sets the player flag
 * chosen by TokenNumber and asks the player script to check its tokens.
 */
using UnityEngine;

[System.Serializable]
public class TokenScript : MonoBehaviour {	
	public GameObject PlayerObject;
	private int Collected;
	public GUITexture MyTokenImage;
	public int TokenNumber;

	public void Start () {
		}

	public void Update (){
	transform.Rotate(new Vector3(0, 5,0));
	}

	public void  OnTriggerEnter (Collider col){
		if (col.gameObject.tag == "Player" && Collected == 0)   //Nur der Spieler soll kollidieren. 
		   {
		        Collected = 1;
			KiwiScript Kiwi = (KiwiScript)PlayerObject.gameObject.GetComponent(typeof(KiwiScript));
			Kiwi.TokenCollectSound.Play();
			MyTokenImage.active = true;
			// TokenNumber 1 to 4 picks TokenK, TokenI, TokenW or TokenI2; any other value sets no
			// flag, but CheckTokens still runs.
			if(TokenNumber == 1)Kiwi.TokenK = 1;
			if(TokenNumber == 2)Kiwi.TokenI = 1;
			if(TokenNumber == 3)Kiwi.TokenW = 1;
			if(TokenNumber == 4)Kiwi.TokenI2 = 1;
			Kiwi.CheckTokens();
				Destroy(gameObject);
			}
		}
		}
