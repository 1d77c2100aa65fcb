using UnityEngine;

/*
 * class ControlTimeScale, inherit MonoBehaviour
 */
public class ControlTimeScale : MonoBehaviour
{
	/*
	 * function Start
	 * Call when game begin
	 * Return null
	 */
	void Start()
	{
	}

	/*
	 * function Update
	 * Call per frame update
	 * Return null
	 */
	void Update()
	{
	}
    
    /* 
     * function StopTime, use for stop time
     * Return null
     */
	public void StopTime()
	{
		// A zero time scale also freezes coroutines waiting on WaitForSeconds, while Update keeps
		// running.
		Time.timeScale = 0.0f;
	}
    
    /*
     * function ResumeTime, use for start time
     * Return null
     */
	public void ResumeTime()
	{
		// Always goes back to 1, not to whatever scale was set before stopping.
		Time.timeScale = 1.0f;
	}
}
