/*
 * Tracks a player car's health from collisions with AI cars and ends the run when it reaches zero.
 * Each collision picks a damage amount from two tags: the player car's own tag (PlayerCar to
 * PlayerCar4) and the other car's tag (AiCar to AiCar4). Damage applies only while the car has not
 * been stopped and its controller speed is below 22. After every collision, the health bar shows
 * current health over starting health. When health reaches zero or less, StopCar runs its shutdown
 * once. ChangeCam separately cycles through three camera objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerDetectHit : MonoBehaviour
{
    public float Playerhealth;
    public GameObject Explosion;
    bool isStop = false;
    public Image heathbar;
    float F_heath;
    public LevelManager levelScript;
    public GameObject[] Cam;
    int CamVal=0;
    AudioSource source;
    // Start is called before the first frame update
    void Start()
    {
        levelScript = GameObject.FindGameObjectWithTag("GameController").GetComponent <LevelManager>();
        // Keeps the starting health for the bar ratio. For example, with a start of 10, a
        // PlayerCar hit by AiCar3 drops to 6 and the bar fills to 0.6.
        F_heath = Playerhealth;
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnCollisionEnter(Collision col)
    {
        // If neither tag matches a branch below, no damage is taken, but the zero-health check and
        // the bar update still run.
        if (!isStop && gameObject.GetComponent<RCC_CarControllerV3>().speed < 22) {
            if (col.gameObject.tag == "AiCar" && gameObject.tag == "PlayerCar") {
                Playerhealth -= .3f;
            }
            else if (col.gameObject.tag == "AiCar2" && gameObject.tag == "PlayerCar") {
                Playerhealth -= 1f;
            }
            else if (col.gameObject.tag == "AiCar3" && gameObject.tag == "PlayerCar") {
                Playerhealth -= 4f;
            }
            else if (col.gameObject.tag == "AiCar4" && gameObject.tag == "PlayerCar") {
                Playerhealth -= 5f;
            }


            // 2nd Car ************************
            else if (col.gameObject.tag == "AiCar" && gameObject.tag == "PlayerCar2") {
                Playerhealth -= .2f;
            }
            else if (col.gameObject.tag == "AiCar2" && gameObject.tag == "PlayerCar2") {
                Playerhealth -= .5f;
            }
            else if (col.gameObject.tag == "AiCar3" && gameObject.tag == "PlayerCar2") {
                Playerhealth -= 3f;
            }
            else if (col.gameObject.tag == "AiCar4" && gameObject.tag == "PlayerCar2") {
                Playerhealth -= 5f;
            }


            // 3rd Car ************************
            else if (col.gameObject.tag == "AiCar" && gameObject.tag == "PlayerCar3") {
                Playerhealth -= .1f;
                heathbar.fillAmount -= 0.02f;
            }
            else if (col.gameObject.tag == "AiCar2" && gameObject.tag == "PlayerCar3") {
                Playerhealth -= .2f;
            }
            else if (col.gameObject.tag == "AiCar3" && gameObject.tag == "PlayerCar3") {
                Playerhealth -= 1;
            }
            else if (col.gameObject.tag == "AiCar4" && gameObject.tag == "PlayerCar3") {
                Playerhealth -= 5f;
            }


            // 4th Car ************************
            else if (col.gameObject.tag == "AiCar" && gameObject.tag == "PlayerCar4") {
                Playerhealth -= .02f;
                
            }
            else if (col.gameObject.tag == "AiCar2" && gameObject.tag == "PlayerCar4") {
                Playerhealth -= .5f;
            }
            else if (col.gameObject.tag == "AiCar3" && gameObject.tag == "PlayerCar4") {
                Playerhealth -= 1f;
            }
            else if (col.gameObject.tag == "AiCar4" && gameObject.tag == "PlayerCar4") {
                Playerhealth -= 2.5f;
            }



            }


        // This can run again after the car has already stopped, so StopCar's own guard is what
        // keeps the shutdown from repeating.
        if (Playerhealth <= 0) {
            heathbar.fillAmount = 0;
            StopCar();

        }
        // Only runs while health is positive, so the zero set just above is not overwritten by a
        // negative ratio.
        if (heathbar.fillAmount >= 0 && Playerhealth > 0) {
            heathbar.fillAmount = Playerhealth / F_heath;
        }
    }

    private void StopCar() {
        // isStop makes the explosion, sound and level check happen once per car, and it also stops
        // further damage in OnCollisionEnter.
        if (!isStop) {
            isStop = true;
            BlastSound();
            gameObject.GetComponent<RCC_CarControllerV3>().enabled = false;
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            RCC_AIWaypointsContainer waypointsContainer = gameObject.GetComponent<RCC_AIWaypointsContainer>();
            if (waypointsContainer != null) {
                waypointsContainer.enabled = false;
            }
            Instantiate(Explosion, transform.position, transform.rotation);
            Explosion.SetActive(true);
            // Clearing the tag means no player-tag branch can match on later collisions.
            gameObject.tag = "Untagged";
            // Sets the game status before the level check so that OnLevelCheck can see the loss.
            GameManager.Instance.GameStatus = "Loose";
            levelScript.OnLevelCheck();
        }

    }
    /// <summary>
    /// Needs at least three entries in Cam. Successive calls show Cam[1], then Cam[2], then Cam[0],
    /// after which the counter resets to 0 to repeat the cycle.
    /// </summary>
    public void ChangeCam() {
        CamVal++;
        if (CamVal == 1) {
            Cam[1].SetActive(true);
            Cam[0].SetActive(false);
            Cam[2].SetActive(false);


        }
        else if (CamVal == 2) {
            Cam[1].SetActive(false);
            Cam[0].SetActive(false);
            Cam[2].SetActive(true);
        }
        else if (CamVal == 3) {
            Cam[1].SetActive(false);
            Cam[0].SetActive(true);
            Cam[2].SetActive(false);
            CamVal = 0;
        }
    }
    private void BlastSound() {
        // Needs an AudioSource on the same object; the component is looked up again on each call.
        source = GetComponent<AudioSource>();
        source.Play();
    }
}
