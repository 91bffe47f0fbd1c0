/*
 * Reads the dog player's buttons each frame and turns them into barks, stick carrying, and
 * animation and sound updates. Trigger enter and exit events keep three proximity flags. A bark
 * uses those flags to ask the Ojisan object to throw and to advance the to-do list. The carried
 * stick is a held Stick object that is only shown or hidden. Dropping it clones it into a loose
 * physics stick named newStick, which other scripts find by that name.
 */
using UnityEngine;

public class DogControlUnit : MonoBehaviour {
	public GameObject Ojisan;

	public GameObject Stick;

	public GameObject Tounge;

	public GameObject TodoList;
    private DogControlUnit _dogSoundUnit;
    private Animator _noseAnimator;
    private Animator _cameraAnimator;

	private bool _nearOjisan;

	private bool _nearStick;

	private bool _nearBackyardTree;


	private void Start()
	{
        _noseAnimator = GameObject.Find("Nose").GetComponent<Animator>();
        _cameraAnimator = GameObject.Find("Main Camera").GetComponent<Animator>();
        // This resolves to a script on this object. SendMessage on it reaches every script on the
        // object that defines the named method, which is how the sound methods get called.
        _dogSoundUnit = GetComponent<DogControlUnit>();
	}

    private void Update() {

        // A bark sends the throw and objective messages first, then drops a stick if one is held.
        if (Input.GetButtonDown("Fire2"))
        {
            _noseAnimator.CrossFade("Bark", 0.1f);
            _dogSoundUnit.SendMessage("PlayBark");
            if (_nearOjisan)
                Ojisan.SendMessage("ThrowStick");
            if (_nearBackyardTree)
                TodoList.SendMessage("Objective1", 0);
            if (_nearOjisan)
                TodoList.SendMessage("Objective1", 1);
            if (Stick.activeSelf)
                DropStick();
        }
        if (Input.GetButtonDown("Fire1"))
        {
            PickupStick();
        }
        if(Input.GetButtonDown("Jump"))
        {
            _dogSoundUnit.SendMessage("Stop");
            _dogSoundUnit.SendMessage("PlayJumping");
        }

        // The idle and running messages are sent every frame. The receiving sound code compares
        // clip names, so a loop that is already playing is not restarted.
        if (GetComponent<CharacterController>().velocity.magnitude == 0)
        {            
             _dogSoundUnit.SendMessage("PlayIdle");
        }
        else
        {
            // Movement while airborne sends neither message, so the current loop is left as it is.
            if (GetComponent<CharacterController>().velocity.magnitude > 0 && GetComponent<CharacterController>().isGrounded)
                _dogSoundUnit.SendMessage("PlayRunning");
        }

        _noseAnimator.SetFloat("Speed", GetComponent<CharacterController>().velocity.magnitude);
        _cameraAnimator.SetFloat("Speed", GetComponent<CharacterController>().velocity.magnitude);

        _noseAnimator.SetBool("Grounded", GetComponent<CharacterController>().isGrounded);
        _cameraAnimator.SetBool("Grounded", GetComponent<CharacterController>().isGrounded );

    }

    /// <summary>
    /// Fire1 toggles the stick. With a stick held, it drops it. Otherwise, only when a stick is
    /// near, it shows the held stick, hides the tongue and destroys the loose newStick.
    /// </summary>
    private void PickupStick()
    {
        if (Stick.activeSelf)
            DropStick();
        else if (_nearStick)
        {
            Stick.SetActive(true);
            Tounge.SetActive(false);
            Destroy(GameObject.Find("newStick"));
        }
    }

    private void DropStick()
    {
        // The clone copies the held stick's pose before that stick is hidden. It is then made
        // physical, renamed so pickup and scoring can find it, pushed forward, and given half the
        // held stick's scale.
        GameObject stick = Instantiate(Stick, Stick.transform.position, Stick.transform.rotation) as GameObject;
        Stick.SetActive(false);
        Tounge.SetActive(true);
        stick.SetActive(true);
        stick.rigidbody.isKinematic = false;
        stick.collider.enabled = true;
        stick.name = "newStick";
        stick.rigidbody.AddForce(300 * transform.forward);
        stick.transform.localScale = Stick.transform.localScale*0.5f;
    }

	/// <summary>
	/// Lets other scripts set the stick flag by message; this is the same flag the triggers update.
	/// </summary>
	private void SetNearStick(bool input)
	{
	    _nearStick = input;
	}

    private void OnTriggerEnter(Collider other)
    {
        // Sticks are matched by tag, while the tree and Ojisan are matched by object name.
        if(other.tag == "Stick")
        {
            _nearStick = true;
        }
        else if (other.name == "BackyardTree")
        {
            _nearBackyardTree = true;
        }
        else if (other.name == "Ojisan")
        {
            _nearOjisan = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Stick")
        {
            _nearStick = false; 
        }
        else if (other.name == "BackyardTree")
        {
            _nearBackyardTree = false; }
        else if (other.name == "Ojisan")
        {
            _nearOjisan = false;
        }
    }
}
