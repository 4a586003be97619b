/*
 * Handles a thrown paper's first hit on a tagged target: Obstacle, Window, Door, Mailbox, Car or
 * Pedestrian. That hit sets a one-way latch and turns on gravity. It then reports the hit to
 * EventsControl through a method specific to the tag, spawns tag-specific particles and applies
 * side effects to the pedestrian, door or car that was hit. For doors and mailboxes, the
 * BlockNexus delivery state is read before the target is marked delivered. Both the reported event
 * and the choice of particles depend on whether this was the first delivery.
 */
using UnityEngine;

public class PaperObjectScript : MonoBehaviour
{
    // VARIABLES
    public GameObject hitParticles;
    public GameObject windowParticles;
    public GameObject hitParticleTarget;

    private Vector3 paperVelocity;

    public Vector3 PaperVelocity
    {
        get
        {
            return paperVelocity;
        }
        set
        {
            paperVelocity = value;
        }
    }

    /// <summary>
    /// One-way latch, readable from outside, that is set by the first qualifying hit.
    /// </summary>
    private bool hitSomething;
    public bool HitSomething
    {
        get
        {
            return hitSomething;
        }
    }

    // OTHERS
	private Transform myTransform;
	private Rigidbody myRigidbody;
    private EventsControl eventsControl;


    // METHODS
    void Awake()
    {
		myRigidbody = gameObject.GetComponent<Rigidbody>();
        // An object tagged GameController with an EventsControl component must exist at wake.
        eventsControl = GameObject.FindWithTag("GameController").GetComponent<EventsControl>();
		myTransform = gameObject.GetComponent<Transform>();
    }

    void OnCollisionEnter(Collision col)
    {
        // Collisions with untagged objects leave the latch unset, so the paper can bounce off them
        // and still count a later target hit.
        if (!hitSomething)
        {
            if (col.gameObject.tag == "Obstacle" || col.gameObject.tag == "Window" || col.gameObject.tag == "Door" || col.gameObject.tag == "Mailbox" || col.gameObject.tag == "Car" || col.gameObject.tag == "Pedestrian")
            {
                hitSomething = true;

                // Gravity is turned on only after impact, so the paper drops instead of keeping
                // its flight.
                GetComponent<Rigidbody>().useGravity = true;

                // This stays false for targets without a BlockNexus and for every tag other than
                // Door and Mailbox.
                bool deliveredBefore = false;

                if (col.gameObject.tag == "Mailbox")
                {
                    BlockNexus blockNexus = col.gameObject.GetComponent<BlockNexus>();
                    // Verificar se foi entregue
                    if (blockNexus != null)
                    {
                        // The state is read before Delivered() is called, so the value passed on
                        // reflects the target as it was before this hit.
                        deliveredBefore = blockNexus.IsDelivered();

                        // Verifica se entregou
                        blockNexus.Delivered();
                    }
                    // The event is raised even when the mailbox has no BlockNexus, in which case
                    // it gets false.
                    eventsControl.HitMailBox(gameObject, deliveredBefore);
                }
                else if (col.gameObject.tag == "Window")
                {
                    eventsControl.HitWindow(gameObject);
                }
                else if (col.gameObject.tag == "Door")
                {
                    BlockNexus blockNexus = col.gameObject.GetComponent<BlockNexus>();
                    // Verificar se foi entregue
                    if (blockNexus != null)
                    {
                        deliveredBefore = blockNexus.IsDelivered();

                        // Verifica se entregou
                        blockNexus.Delivered();
                    }
                    eventsControl.HitDoor(gameObject, deliveredBefore);
                }
                else if (col.gameObject.tag == "Obstacle")
                {
                    eventsControl.HitObstacle(gameObject);
                }
                else if (col.gameObject.tag == "Pedestrian")
                {
                    eventsControl.HitPedestrian(gameObject);
                }
                else if (col.gameObject.tag == "Car")
                {
                    eventsControl.HitCar(gameObject);
                }


                // PARTICULAS
                if (col.gameObject.CompareTag("Obstacle") || col.gameObject.CompareTag("Pedestrian") || col.gameObject.CompareTag("Car"))
                {
                    // Obstacle, pedestrian and car hits spawn generic hit particles for 1 s;
                    // windows get their own effect for 2 s.
                    GameObject auxEffect = Instantiate(hitParticles, myTransform.position, hitParticles.transform.rotation) as GameObject;
                    Destroy(auxEffect, 1);
                }
                else if (col.gameObject.CompareTag("Window"))
                {
                    GameObject auxEffect = Instantiate(windowParticles, myTransform.position, windowParticles.transform.rotation) as GameObject;
                    Destroy(auxEffect, 2);
                }
                else if (col.gameObject.CompareTag("Door") || col.gameObject.CompareTag("Mailbox"))
                {
                    // Target particles appear only on a first delivery: a second paper into the
                    // same door or mailbox shows none.
                    if (!deliveredBefore)
                    {
                        // The effect is offset by (0.75, 0.85, 0) from the paper's position and
                        // removed after 1 s.
                        GameObject auxEffect = Instantiate(hitParticleTarget, myTransform.position + new Vector3(0.75f, 0.85f, 0), hitParticleTarget.transform.rotation) as GameObject;
                        Destroy(auxEffect, 1);
                    }
                }


                if (col.gameObject.CompareTag("Pedestrian"))
                {
                    PedestrianBehaviour ped = col.gameObject.GetComponent<PedestrianBehaviour>();
                    // Pedestrian-tagged objects must carry a PedestrianBehaviour, or this call
                    // throws.
                    ped.HitByPaper();
                }
                if (col.gameObject.CompareTag("Door"))
                {
                    // Stopping the paper at a door makes it fall straight down there under the
                    // gravity enabled above.
                    myRigidbody.velocity = Vector3.zero;
                }
                if (col.gameObject.CompareTag("Car"))
                {
                    CarScript car = col.gameObject.GetComponent<CarScript>();
                    // Only corner cars are stopped. Clearing IsEnabled halts their movement, and
                    // isHitted with makeEnabled cleared keeps CarScript from starting them again.
                    // Other cars keep driving.
                    if (car.IsCornerCar)
                    {
                        car.IsEnabled = false;
                        car.isHitted = true;
                        car.makeEnabled = false;
                    }
                }
            }
        }
    }
}
