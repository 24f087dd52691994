using UnityEngine;

public class ClimbRope : MonoBehaviour
{
    private GameObject helicopter;
    private ThrowRope tr;
    private bool cancelled;
    public AudioClip wuhuu;
    private AudioSource audioSource;
    private CapsuleCollider capsuleCollider;
    private float timer;
    private bool picked;
    private Animator anim;
    public GameObject ihmisosa;
    private SkinnedMeshRenderer smr;
    public Material[] materials;
    /// <summary>
    /// Assumes one object tagged Player that carries a ThrowRope; it is looked up once, so it must
    /// exist before this Start.
    /// </summary>
    private void Start()
    {
        helicopter = GameObject.FindGameObjectWithTag("Player");
        tr = helicopter.GetComponent<ThrowRope>();
        audioSource = GetComponent<AudioSource>();
        capsuleCollider = GetComponent<CapsuleCollider>();
        anim = GetComponentInChildren<Animator>();
        smr = GetComponentInChildren<SkinnedMeshRenderer>();
        // Makes dude look towards helicopter
        Rotate();
        // chooses randomly a material for dude
        smr.material = materials[Random.Range(0, materials.Length)];
    }

    void Update()
    {
        // Checks if ropeDown bool is true, if so dude moves towards helicopter
        if (tr.ropeDown)
        {
            // Calculates measured distance, and moves dude towards helicopter while distance is at most five, also gives swim animation
            if (CalculateDistance() <= 5 && CalculateDistance() > 0.4)
            {
                // The swim band runs from 0.4 to 5 units horizontally; the target is at y = 0, so
                // the dude stays on the water surface.
                Rotate();
                this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(helicopter.transform.position.x, 0, helicopter.transform.position.z), 3 * Time.deltaTime);
                anim.SetBool("Swim", true);
                anim.SetBool("Cancel", false);
            }
            // if dude comes close to the helicopter, dude starts hanging animation and flies up close to propeller, when that happens it is destroyed with a little delay
            // also marks the dude so it drops back down if player cancels picking
            else if (CalculateDistance() < 0.5)
            {
                // The swim branch is checked first, so this branch only runs at 0.4 units or less.
                anim.SetBool("Hang", true);
                anim.SetBool("Swim", false);
                // This moves in full 3D toward the helicopter, so the dude rises off the water
                // while hanging.
                this.transform.position = Vector3.MoveTowards(this.transform.position, helicopter.transform.position, 4 * Time.deltaTime);
                // This marks that the dude has left the water, so releasing the rope drops it back
                // down.
                cancelled = true;
                // Checks if pickedup, to make sure dude is destroyed only once
                if (CalculateRealDistance() < 3 && !picked)
                {
                    ihmisosa.SetActive(false);
                    audioSource.PlayOneShot(wuhuu, 1f);
                    capsuleCollider.enabled = false;
                    // The picked flag makes this count once; Destroy follows about one second
                    // later through timer.
                    PassangersPickedUp.pickedUp++;
                    picked = true;
                }
            }
        }
        else if (cancelled)
        {
            anim.SetBool("Cancel", true);
            anim.SetBool("Swim", false);
            anim.SetBool("Hang", false);
            // The dude falls straight down at speed 8, and below y = 0.2 the fall counts as
            // finished.
            this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.transform.position.x, 0, this.transform.position.z), 8 * Time.deltaTime);
            if (this.transform.position.y < 0.2)
            {
                cancelled = false;
            }
        }
        // This runs whatever the rope state is, so releasing the rope after pickup still ends in
        // Destroy.
        if (picked)
        {
            timer += Time.deltaTime;
            if (timer > 1)
            {
                Destroy(this.gameObject);
            }
        }


    }

    // Calculates distances between helicopter and dude at y view, because helicopter has such a height that it cannot reach dude if it has same y coordinates as dude
    private float CalculateDistance()
    {
        // Both points are flattened to y = 0, so only x/z separation counts. For example, (3,0,4)
        // against (0,20,0) gives 5.
        return Vector3.Distance(new Vector3(this.transform.position.x, 0, this.transform.position.z), new Vector3(helicopter.transform.position.x, 0, helicopter.transform.position.z));
    }

    // Calculates distance between helicopter and dude, for determining when dude is destroyed
    private float CalculateRealDistance()
    {
        return Vector3.Distance(this.transform.position, helicopter.transform.position);
    }

    // Makes the dude look at helicopter
    private void Rotate()
    {
        // The target is flattened to y = 0, so a dude at the water surface only turns around the
        // vertical axis.
        Quaternion lookRotation = Quaternion.LookRotation(new Vector3(helicopter.transform.position.x, 0, helicopter.transform.position.z) - transform.position, Vector3.up);
        transform.rotation = lookRotation;
    }

}
