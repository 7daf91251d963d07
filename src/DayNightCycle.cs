/*
 * Blends skybox tint, ambient light and a daylight lamp by phase, set in DayTime. 0 turns day to
 * night, 1 night to day, 2 holds day and then returns to 0, and 3 holds night. Timed phases
 * advance DayNightCycleTime by 0.1 per second up to 10, so phases 0 to 2 last about 100 seconds.
 */
using UnityEngine;

public class DayNightCycle : MonoBehaviour {

public int DayTime;
public float DayNightCycleTime;

public Color skyDayColor;
public Color skyNightColor;
public Color currentColor;
  
public Color skyDayAmbient;
public Color skyNightAmbient;
public Color currentAmbient; 

public Material skyBoxMaterial;


public GameObject Daylight;
public Color DaylightColor1;
public Color DaylightColor2;
public  float DaylightIntensity=0.7f;

public float FackelLightIntensity;

	void Start () {
		currentColor = skyDayColor;
	}
	
	// Update is called once per frame
	void Update () {

if (DayTime==0)
{

	
if (DayNightCycleTime < 10)
		{
			DayNightCycleTime += 0.1f* Time.deltaTime;
			// Color.Lerp clamps its factor to 0..1, so the colours finish blending after 10
			// seconds and hold for the rest of the phase.
			currentColor = Color.Lerp(skyDayColor, skyNightColor, DayNightCycleTime);
			skyBoxMaterial.SetColor("_Tint", currentColor);
			currentAmbient = Color.Lerp(skyDayAmbient, skyNightAmbient, DayNightCycleTime);
			RenderSettings.ambientLight=currentAmbient;
			
			Daylight.active=true;
			if (Daylight.light.intensity > 0)
			{
			// The rate scales with DayNightCycleTime, so the light dims faster as the phase goes
			// on. The test reads the light's own intensity, while this field holds the value being
			// lowered.
			DaylightIntensity -= 0.1f * DayNightCycleTime* Time.deltaTime;
			Daylight.light.color=Color.Lerp(DaylightColor1, DaylightColor2, DayNightCycleTime);
			Daylight.light.intensity= DaylightIntensity;
			}
			
			// FackelLightIntensity climbs toward about 5.6 here and falls toward zero in phase 1.
			// This class only stores it.
			if (FackelLightIntensity < 5.6f)
			FackelLightIntensity += 1f * DayNightCycleTime * Time.deltaTime;
			
		}
		else
		{
		DayNightCycleTime=0;
		DayTime=1;
		}
		
}


else if (DayTime==1)
{
	if (DayNightCycleTime < 10)
		{
			DayNightCycleTime += 0.1f* Time.deltaTime;
			currentColor = Color.Lerp(skyNightColor, skyDayColor, DayNightCycleTime);
			skyBoxMaterial.SetColor("_Tint", currentColor);
			currentAmbient = Color.Lerp(skyNightAmbient, skyDayAmbient, DayNightCycleTime);
			RenderSettings.ambientLight=currentAmbient;
			
			Daylight.active=true;
			if (Daylight.light.intensity < 0.7f)
			{
			DaylightIntensity += 0.1f * DayNightCycleTime* Time.deltaTime;
			Daylight.light.color=Color.Lerp(DaylightColor2, DaylightColor1, DayNightCycleTime);
			Daylight.light.intensity= DaylightIntensity;
			}
			 if (FackelLightIntensity > 0)
			FackelLightIntensity -= 1f * DayNightCycleTime * Time.deltaTime;
		}
		else
		{
		DayNightCycleTime=0;
		DayTime=0;
		}

}
else if (DayTime==2)
{
if (DayNightCycleTime < 10)
		{
			DayNightCycleTime += 0.1f* Time.deltaTime;
			currentColor = Color.Lerp(skyDayColor, skyDayColor, DayNightCycleTime);
			skyBoxMaterial.SetColor("_Tint", currentColor);
			currentAmbient = Color.Lerp(skyDayAmbient, skyDayAmbient, DayNightCycleTime);
			RenderSettings.ambientLight=currentAmbient;
			
			Daylight.active=true;
		}
		else
		{
		DayNightCycleTime=0;
		DayTime=0;
		}
}

else if (DayTime==3)
{
	// No branch here changes DayTime in phase 3, so night settings stay until DayTime is changed
	// from outside this method.
	if (DayNightCycleTime < 10)
			DayNightCycleTime += 0.1f* Time.deltaTime;
			currentAmbient = skyNightAmbient;
			RenderSettings.ambientLight=currentAmbient;
			Daylight.active=false;
}
}
	
}
