// The example host's stand-in for an animator controller and its clips, which are art that is not
// here: each frame it puts the Animator in the state the scripts' bools ask for and calls the
// clips' events as the clips would.
using UnityEngine;

public class AnimatorStandIn : MonoBehaviour
{
    static readonly string[] statesByBool = { "Die", "Head Shot", "Attack_1", "Attack_2", "Throw" };

    /// <summary>The state when no bool asks for another: "Walk_1", "Run" or "Idle".</summary>
    public string moveState = "Run";
    public int biteDamage = 5;

    private Animator animator;
    private string state;
    private float eventTimer;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        string next = moveState;
        foreach (var name in statesByBool)
        {
            if (animator.GetBool(name)) { next = name; break; }
        }
        animator.Play(next);
        // Attack_1 and Attack_2 are one attack: the scripts may switch between them every frame.
        bool attacking = next.StartsWith("Attack"), entered = (attacking ? "Attack" : next) != state;
        state = attacking ? "Attack" : next;
        eventTimer = entered ? 0 : eventTimer + Time.deltaTime;

        if (state == "Throw" && entered) SendMessage("ThrowMolotovCocktail");
        if (attacking && entered) SendMessage("PlayGrowlingSFX");
        if (eventTimer >= (state == "Run" ? 0.5f : 1f))
        {
            eventTimer = 0;
            if (attacking) SendMessage("AttackPlayer", biteDamage);
            if (state == "Run") SendMessage("PlayFootStepSFX");
        }
    }
}
