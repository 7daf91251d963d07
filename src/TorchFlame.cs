/*
 * Copies the day-night cycle's FackelLightIntensity into this light every frame.
 */
using UnityEngine;

[System.Serializable]
public class TorchFlame : MonoBehaviour {	
	public GameObject DayNightCycleObject;

	public void Start () {
	}

	public void Update (){
		DayNightCycle DayNight = (DayNightCycle)DayNightCycleObject.gameObject.GetComponent(typeof(DayNightCycle));
		light.intensity = DayNight.FackelLightIntensity;
		// Objects tagged "ZeldaTorch" are capped at 1.2 intensity.
		if(tag == "ZeldaTorch" && light.intensity > 1.2f)light.intensity = 1.2f;
	}
	
	}
