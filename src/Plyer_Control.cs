/*
 * Moves a car either straight up or straight right, and flips the direction on each tap in the
 * lower three-quarters of the screen. Start gives the car the selected car's sprite and a random
 * trail. Update reads touches, swaps the static direction flags and counts turns, then sets the
 * Rigidbody2D velocity from turnSpeed every frame. Every fifteenth turn a coroutine ramps
 * turnSpeed up by 0.5, every tenth turn the main camera is rotated, and each turn copies turnSpeed
 * into BgScroller.bgsped unless a power-up is active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Plyer_Control : MonoBehaviour
{
    /// <summary>
    /// TriggerUp and TriggerRight are opposite direction flags: each turn sets one and clears the
    /// other, and Update turns whichever is true into velocity and car rotation.
    /// </summary>
    public static bool TriggerUp = true;
    public static bool TriggerRight = false;
    public GameObject Trail;
    public GameObject shadow;
    public GameObject distance;
    public GameObject Score;
    public GameObject Car;
    public GameObject tap;
    public GameObject tapToTurn,Awesome,gotIt,thumb;
    /// <summary>
    /// IsGameon gates all of Update; while false, touches are ignored and velocity is no longer set
    /// here.
    /// </summary>
    public static bool IsGameon = true;
    public static float turnSpeed = 6f;
    /// <summary>
    /// ScoreCount is the number of turns shown as the score; ScoreCount1 rises with it but only
    /// feeds the every-fifteenth-turn speed-up.
    /// </summary>
    public int ScoreCount;
    public int ScoreCount1;
    /// <summary>
    /// count is the number of accepted taps, and the first one only starts play without turning.
    /// </summary>
    public int count;
    public GameObject Turn;
    public static bool IsbuttonTouch;
    public GameObject[] trailParticle;
    public GameObject[] Health_Bar;
    private int OnClickCount;
    /// <summary>
    /// Length in seconds of each speed ramp in changeSpeed.
    /// </summary>
    private float duration = 1f;
    public GameObject mainCam;

    void Start()
    {
        // turnSpeed and the direction flags are static and outlive scene loads, so each scene starts again from 6, moving up.
        turnSpeed = 6;
        TriggerUp = true;
        TriggerRight = false;
        // Copies the sprite from the object tagged car_selected, so such an object must exist when
        // the scene starts.
        Car.GetComponent<SpriteRenderer>().sprite = GameObject.FindGameObjectWithTag("car_selected").GetComponent<SpriteRenderer>().sprite;
        shadow.GetComponent<GetParentShadow>().updateSprite(Car.GetComponent<SpriteRenderer>().sprite);

        // Alpha is random too, so the trail's opacity varies from run to run.
        Color randomColor = new Color(Random.value, Random.value, Random.value,Random.value);
        Material particleMat=  Trail.GetComponent<TrailRenderer>().material;
        particleMat.SetColor("_Color", randomColor);

        // The int overload of Random.Range excludes 10, so this picks index 0 to 9 and
        // trailParticle needs at least ten entries.
        int num = Random.Range(0, 10);
        trailParticle[num].SetActive(true);
    }

    void resetGame()
    {
    }

    void Update()
    {

        if (IsGameon)
        {
            if (Input.touchCount > 0)
            {
                // Only the start of the first touch counts, and taps are dropped while the power
                // bolt is active or a UI button has claimed the touch.
                if (Input.GetTouch(0).phase == TouchPhase.Began && !PathDynamic.ispowerBolt && !Plyer_Control.IsbuttonTouch)
                {
                    // The first accepted tap swaps the tap prompt for the score display and runs
                    // time at normal speed.
                    if (count == 0)
                    {
                        tap.SetActive(false);
                        Score.SetActive(true);
                        Time.timeScale = 1;
                    }

                    count++;
                    // turned stops the right-facing block below from flipping the car straight
                    // back within the same tap.
                    bool turned = false;
                    if (TriggerUp && count > 1)
                    {
                        // Screen y counts from the bottom, so only taps below three quarters of
                        // the height turn; with integer maths a 1920-pixel screen gives a limit of
                        // 1440.
                        if (Input.GetTouch(0).position.y < Screen.height * 3 / 4)
                        {
                            if (!PathDynamic.ispower && !PathDynamic.ispowerBolt)
                            {
                                BgScroller.bgsped = turnSpeed;
                            }

                            // In the Help scene both car and background are held at speed 5.
                            if (Application.loadedLevelName == "Help")
                            {
                                turnSpeed = 5f;
                                BgScroller.bgsped = 5;
                            }
                        
                            thumb.SetActive(false);
                            tapToTurn.SetActive(false);
                            Awesome.SetActive(false);
                            gotIt.SetActive(false);

                            TriggerRight = true;
                            TriggerUp = false;
                            ScoreCount++;
                            ScoreCount1++;
                            OnClickCount++;
                            speedUpdate();
                            // OnClickCount is kept apart from the score counters, so the camera
                            // turns on every tenth turn however ScoreCount changes.
                            if (OnClickCount % 10 == 0)
                            {
                                rotateCam();
                            }
                            turned = true;

                        }
                    }

                    // Within this file TriggerRight only becomes true after a turn, so the count
                    // check is not repeated here.
                    if (TriggerRight && !turned)
                    {
                        if (Input.GetTouch(0).position.y < Screen.height * 3 / 4)
                        {
                            if (!PathDynamic.ispower && !PathDynamic.ispowerBolt)
                            {
                                BgScroller.bgsped = turnSpeed;
                            }
                            if (Application.loadedLevelName == "Help")
                            {
                                turnSpeed = 5f;
                                BgScroller.bgsped = 5;
                            }
                            thumb.SetActive(false);
                            tapToTurn.SetActive(false);
                            Awesome.SetActive(false);
                            gotIt.SetActive(false);
                            TriggerRight = false;
                            TriggerUp = true;
                            ScoreCount++;
                            ScoreCount1++;
                            OnClickCount++;
                            speedUpdate();

                            if (OnClickCount % 10 == 0)
                            {
                                rotateCam();
                            }
                        }
                    }

                    // Checked on each accepted tap, not each frame: with PathDynamic's count at 10
                    // or more and over ten seconds since PathDynamic.time, the First scene loads.
                    if (gameObject.GetComponent<PathDynamic>().count >= 10 && Time.time - PathDynamic.time > 10f)
                    {

                        Application.LoadLevel("First");

                    }

                }

            }

            if (TriggerUp)
            {
                // Velocity is reassigned every frame, so a speed change from changeSpeed takes
                // effect on the next frame.
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, turnSpeed);
                // Rotation targets are 0 degrees for up and -90 for right, eased over half a
                // second.
                iTween.RotateTo(Car, new Vector3(0, 0, 0), 0.5f);
            }

            if (TriggerRight)
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(turnSpeed, 0);
                iTween.RotateTo(Car, new Vector3(0, 0, -90), 0.5f);
            }
            // The label is rebuilt each frame; for example, 12 turns shows "$12".
            Score.GetComponent<Text>().text = "$" + ScoreCount;

        }
    }
    void speedUpdate()
    {

        // Fires when ScoreCount1 reaches 15, 30, 45 and so on.
        if (ScoreCount1 % 15 == 0)
        {
            // The start value is read now, so at speed 6 the ramp runs from 6 to 6.5.
            StartCoroutine(changeSpeed(turnSpeed, turnSpeed + 0.5f));
        }

    }
    /// <summary>
    /// Lerps turnSpeed from start to target over duration seconds, one step per frame; halfway
    /// through, a ramp from 6 to 6.5 gives 6.25.
    /// </summary>
    IEnumerator changeSpeed(float start,float target)
    {
        float timer = 0;
        while (timer < duration)
        {
            float progress = timer / duration;
            turnSpeed = Mathf.Lerp(start, target, progress);
            // Yielding before adding deltaTime makes the first frame use progress 0.
            yield return null;
            timer += Time.deltaTime;
        }
        // ensure we end up exactly at the target
        turnSpeed = target;
        Debug.Log("Current Speed"+turnSpeed);
    }

    void rotateCam()
    {
        // Turns the camera about z, over two seconds, to an angle picked by the int overload of
        // Random.Range.
        iTween.RotateTo(mainCam, new Vector3(0, 0, Random.Range(120,-120)), 2f);
    }
}
