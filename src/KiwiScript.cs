/*
 * Runs a third-person player character, moving its transform directly each frame relative to a
 * camera-aligned reference transform. Update runs HUD countdowns and cooldowns first. It then runs
 * exactly one movement state, chosen by priority: hit, attack, jump, ground or air. Integer flags
 * (OnGround, Jump, Attack, AgainstWall, Ducking) and the float Gravitation carry that state
 * between frames. The ground and air methods start jumps and attacks, and the jump and attack
 * methods end them once Gravitation drops below a threshold. The Check methods open a HUD panel
 * and start a 2.5 second timer, which Update counts down to hide the panel or switch on a cutscene
 * object when a count is complete.
 */
using System;
using UnityEngine;


[Serializable]
public class KiwiScript : MonoBehaviour
{
    /// <summary>
    /// Copied from the main camera each frame with pitch and roll removed, so its forward and right
    /// vectors give level, camera-relative movement directions.
    /// </summary>
    public Transform TargetTransform;

    /// <summary>
    /// Holds the wanted facing only; the kiwi's own rotation is slerped toward it, and movement
    /// always follows the kiwi's current forward axis.
    /// </summary>
    public Transform PlayerLook;

    /// <summary>
    /// 1 sends Update to Walking and 0 to Falling; Jumping and Attacking set it to 0, and nothing
    /// in this class sets it to 1.
    /// </summary>
    public int OnGround;

    /// <summary>
    /// Set and cleared by collisions with objects tagged "wall"; while it is 1, forward movement is
    /// skipped but turning still happens.
    /// </summary>
    public int AgainstWall;

    /// <summary>
    /// 0 means no jump, 2 a normal jump and 3 a high jump; any value above 1 makes Update run
    /// Jumping and then Falling.
    /// </summary>
    public int Jump;

    /// <summary>
    /// Only the value 2 matters: it sends Update to Attacking, which sets it back to 0.
    /// </summary>
    public int Attack;

    /// <summary>
    /// Cooldown that must be below 0 before a new attack; it drains 5 per second, so 4 lasts 0.8 s
    /// and 5 lasts 1 s.
    /// </summary>
    public float AttackWait = -1f;

    /// <summary>
    /// Nonzero turns Space into a high jump and stops ground movement, although turning still runs.
    /// </summary>
    public int Ducking;

    /// <summary>
    /// Nonzero skips camera alignment and every movement state, leaving only the Idle animation.
    /// </summary>
    public int Cutscene;

    /// <summary>
    /// When 1 and no movement key is held on the ground, the "geddan" clip plays instead of Idle or
    /// Duck.
    /// </summary>
    private int GEDDAN;

    /// <summary>
    /// Vertical speed factor: each frame moves the kiwi up by Gravitation * 20 units per second,
    /// and a negative value marks the turn into a fall.
    /// </summary>
    public float Gravitation = 10f;

    /// <summary>
    /// 0 while Space is still held early in a normal jump; once it is 1, the rise stops growing and
    /// starts to decay.
    /// </summary>
    public int JumpSpaceBarGone;

    /// <summary>
    /// Ramps at 20 per second to about 8.5 on the ground and is forced to 8.5 in the air; Hit
    /// reuses it as knockback speed.
    /// </summary>
    private float Speed;

    /// <summary>
    /// Filled by the rigidbody sweep in Attacking.
    /// </summary>
    public RaycastHit hit;

    /// <summary>
    /// CheckHealt clamps this to 4; each point shows one fruit display.
    /// </summary>
    public int HP;

    public int Coins;

    public int Lamps;

    public int TokenK;

    public int TokenI;

    public int TokenW;

    public int TokenI2;

    public int Grapes;

    /// <summary>
    /// While positive, Update runs only Hit; Hit drains it by 5 per second, but only while HP is
    /// above 0.
    /// </summary>
    public float HitWait = -1f;

    /// <summary>
    /// Hit resets this to 10 every frame, so the 10-per-second drain in Update only starts about 1
    /// s of cover after the hit ends.
    /// </summary>
    public float invincibility = -1f;

    /// <summary>
    /// Grows by 2 per second in any Falling call, and by 4 per second while Jump is 0; only an air
    /// attack resets it.
    /// </summary>
    public float FallDamage;

    public AudioSource KiwiSound;

    public AudioSource KiwiSound2;

    public AudioSource KiwiFruitSound;

    public AudioSource KiwiAutschSound;

    public AudioSource CoinCollectSound;

    public AudioSource TokenCollectSound;

    public AudioSource LampCollectSound;

    public AudioSource GrapeCollectSound;

    public GameObject KiwiFruitHUD;

    public GUITexture KiwiFruitDisplay1;

    public GUITexture KiwiFruitDisplay2;

    public GUITexture KiwiFruitDisplay3;

    public GUITexture KiwiFruitDisplay4;

    /// <summary>
    /// Seconds left to show the health panel; a negative value hides it, and CheckHealt sets it to
    /// 2.5.
    /// </summary>
    private float KiwiFruitAnzeigen = -1f;

    public GameObject GameOver;

    public GameObject TokenHUD;

    private float TokenAnzeigen = -1f;

    public GameObject LampHUD;

    public GUIText LampText;

    private float LampAnzeigen = -1f;

    public GameObject BellHUD;

    public GUIText BellText;

    private float BellAnzeigen = -1f;

    public GameObject GrapeHUD;

    public GUIText GrapeText;

    private float GrapeAnzeigen = -1f;

    public AudioSource Jump1Sound;

    public AudioSource Jump2Sound;

    public GameObject TokenCutscene;

    public GameObject GrapeCutscene;

    public GameObject FinalCutscene;

    /// <summary>
    /// Each clip named here must exist on the Animation component; the speeds scale their playback
    /// rates.
    /// </summary>
    public virtual void Start()
    {
        base.animation["Idle"].speed = 0.25f;
        base.animation["Duck"].speed = 0.25f;
        base.animation["Walk"].speed = 1.15f;
        base.animation["Fall"].speed = 0.15f;
        base.animation["Jump"].speed = 0.15f;
        base.animation["Hit"].speed = 0.15f;
        base.animation["HighJump"].speed = 1.15f;
        base.animation["Attack"].speed = 1.15f;
        base.animation["GroundAttack"].speed = 0.15f;
        base.animation["GroundAttack2"].speed = 0.45f;
        base.animation["geddan"].speed = 0.75f;
        base.animation.CrossFade("Idle");
    }

    /// <summary>
    /// Timers and panels update before the Cutscene check, so HUD countdowns and cutscene triggers
    /// still run during cutscenes.
    /// </summary>
    public virtual void Update()
    {
        if (KiwiFruitAnzeigen < 0)
        {
            KiwiFruitHUD.active = false;
        }
        else
        {
            // With HP at 1 (or negative) the timer freezes, so the health panel stays up. At 0 it
            // counts down from 2.5 and reloads "World1" about 2.4 s after CheckHealt.
            if (HP > 1 || HP == 0)
            {
                KiwiFruitAnzeigen -= 1 * Time.deltaTime;
            }
            if (HP == 0 && KiwiFruitAnzeigen < 0.1f)
            {
                Application.LoadLevel("World1");
            }
        }
        if (TokenAnzeigen < 0)
        {
            TokenHUD.active = false;
        }
        else
        {
            TokenAnzeigen -= 1 * Time.deltaTime;
            // Fires in the last 0.1 s of the token panel's time, and only after all four token
            // flags are 1.
            if (TokenAnzeigen < 0.1f && TokenK == 1 && TokenI == 1 && TokenW == 1 && TokenI2 == 1)
            {
                TokenCutscene.active = true;
            }
        }
        if (BellAnzeigen < 0)
        {
            BellHUD.active = false;
        }
        else
        {
            BellAnzeigen -= 1 * Time.deltaTime;
        }
        if (LampAnzeigen < 0)
        {
            LampHUD.active = false;
        }
        else
        {
            LampAnzeigen -= 1 * Time.deltaTime;
            // Five lamps match the "/5" total that CheckLamps shows.
            if (LampAnzeigen < 0.1f && Lamps == 5)
            {
                FinalCutscene.active = true;
            }
        }
        if (GrapeAnzeigen < 0)
        {
            GrapeHUD.active = false;
        }
        else
        {
            GrapeAnzeigen -= 1 * Time.deltaTime;
            // Three grapes trigger the grape cutscene when the grape panel closes.
            if (GrapeAnzeigen < 0.1f && Grapes == 3)
            {
                GrapeCutscene.active = true;
            }
        }
        if (invincibility > 0)
        {
            invincibility -= 10 * Time.deltaTime;
        }
        // Both cooldowns drain only while positive, so each stops just below zero and later checks
        // can test for "< 0".
        if (AttackWait > 0)
        {
            AttackWait -= 5 * Time.deltaTime;
        }
        if (Cutscene == 0)
        {
            TargetTransform.position = Camera.main.transform.position;
            TargetTransform.rotation = Camera.main.transform.rotation;
            // Zeroing the z and then the x part of the quaternion, reading the rotation back
            // between the two steps, leaves pure yaw. This keeps forward and right horizontal even
            // when the camera looks up or down.
            Quaternion rot = TargetTransform.rotation;
            rot.z = 0;
            TargetTransform.rotation = rot;
            rot = TargetTransform.rotation;
            rot.x = 0;
            TargetTransform.rotation = rot;
            // Each branch returns, so at most one state runs per frame. Hit beats Attack, which
            // beats Jump; if an attack and a jump start in the same frame, the attack wins.
            if (HitWait > 0)
            {
                Hit();
                return;
            }
            if (Attack == 2)
            {
                Attacking();
                return;
            }
            // Falling runs during a jump to give air steering and air attacks; its -8 drop is
            // skipped because Jump is not 0.
            if (Jump > 1)
            {
                Jumping();
                Falling();
                return;
            }
            if (OnGround == 1)
            {
                Walking();
                return;
            }
            if (OnGround == 0)
            {
                Falling();
                return;
            }
        }
        else
        {
            base.animation.CrossFade("Idle");
        }
    }

    public virtual void Walking()
    {
        // A normal jump starts at Gravitation 0.5 (10 units per second upward) and can grow while
        // Space is held. A high jump starts at 2 (40 units per second) and simply decays.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            KiwiSound.Play();
            if (Ducking == 0)
            {
                Jump1Sound.Play();
                Gravitation = 0.5f;
                JumpSpaceBarGone = 0;
                base.animation.CrossFade("Jump");
                Jump = 2;
            }
            else
            {
                Jump2Sound.Play();
                Gravitation = 2f;
                base.animation.CrossFade("HighJump");
                Jump = 3;
            }
        }
        // Gravitation 1 keeps Attacking running for (1 - 0.3) / 3, about 0.23 s; AttackWait 4
        // blocks the next attack for 0.8 s.
        if (Input.GetMouseButtonDown(0) && AttackWait < 0)
        {
            KiwiSound2.Play();
            Gravitation = 1f;
            base.animation.CrossFade("GroundAttack");
            Attack = 2;
            AttackWait = 4f;
        }
        if (Ducking == 0 && AgainstWall == 1)
        {
            base.animation.CrossFade("Idle");
        }
        // Up and Down take priority over Left and Right. Combined with a side key, the target
        // faces 45 degrees off camera forward, because LookRotation(forward - right) points
        // forward-left.
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
        {
            if (Speed < 8.5f)
            {
                // From rest, Speed reaches 8.5 in about 0.43 s; the last frame's step can
                // overshoot it slightly.
                Speed += 20f * Time.deltaTime;
            }
            if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
            {
                PlayerLook.rotation = Quaternion.LookRotation(TargetTransform.forward - TargetTransform.right, TargetTransform.up);
                // A blend factor of 20 * deltaTime turns about a third of the remaining angle per
                // frame at 60 fps. The walk then moves along this partly turned forward, so the
                // path curves.
                base.transform.rotation = Quaternion.Slerp(base.transform.rotation, PlayerLook.rotation, 20 * Time.deltaTime);
                if (Ducking == 0 && AgainstWall == 0)
                {
                    base.animation.CrossFade("Walk");
                    base.transform.position += base.transform.forward * Speed * Time.deltaTime;
                }
            }
            else
            {
                if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
                {
                    PlayerLook.rotation = Quaternion.LookRotation(TargetTransform.forward + TargetTransform.right, TargetTransform.up);
                    base.transform.rotation = Quaternion.Slerp(base.transform.rotation, PlayerLook.rotation, 20 * Time.deltaTime);
                    if (Ducking == 0 && AgainstWall == 0)
                    {
                        base.animation.CrossFade("Walk");
                        base.transform.position += base.transform.forward * Speed * Time.deltaTime;
                    }
                }
                else
                {
                    PlayerLook.rotation = Quaternion.LookRotation(TargetTransform.forward, TargetTransform.up);
                    base.transform.rotation = Quaternion.Slerp(base.transform.rotation, PlayerLook.rotation, 20 * Time.deltaTime);
                    if (Ducking == 0 && AgainstWall == 0)
                    {
                        base.animation.CrossFade("Walk");
                        base.transform.position += base.transform.forward * Speed * Time.deltaTime;
                    }
                }
            }
        }
        else
        {
            // Mirrors the Up branch using -forward, so the kiwi turns around and walks toward the
            // camera.
            if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
            {
                if (Speed < 8.5f)
                {
                    Speed += 20f * Time.deltaTime;
                }
                if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
                {
                    PlayerLook.rotation = Quaternion.LookRotation(-TargetTransform.forward - TargetTransform.right, TargetTransform.up);
                    base.transform.rotation = Quaternion.Slerp(base.transform.rotation, PlayerLook.rotation, 20 * Time.deltaTime);
                    if (Ducking == 0 && AgainstWall == 0)
                    {
                        base.animation.CrossFade("Walk");
                        base.transform.position += base.transform.forward * Speed * Time.deltaTime;
                    }
                }
                else
                {
                    if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
                    {
                        PlayerLook.rotation = Quaternion.LookRotation(-TargetTransform.forward + TargetTransform.right, TargetTransform.up);
                        base.transform.rotation = Quaternion.Slerp(base.transform.rotation, PlayerLook.rotation, 20 * Time.deltaTime);
                        if (Ducking == 0 && AgainstWall == 0)
                        {
                            base.animation.CrossFade("Walk");
                            base.transform.position += base.transform.forward * Speed * Time.deltaTime;
                        }
                    }
                    else
                    {
                        PlayerLook.rotation = Quaternion.LookRotation(-TargetTransform.forward, TargetTransform.up);
                        base.transform.rotation = Quaternion.Slerp(base.transform.rotation, PlayerLook.rotation, 20 * Time.deltaTime);
                        if (Ducking == 0 && AgainstWall == 0)
                        {
                            base.animation.CrossFade("Walk");
                            base.transform.position += base.transform.forward * Speed * Time.deltaTime;
                        }
                    }
                }
            }
            else
            {
                // With no forward or backward key, a side key makes the kiwi face and walk
                // straight along the camera's right axis or its opposite.
                if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
                {
                    if (Speed < 8.5f)
                    {
                        Speed += 20f * Time.deltaTime;
                    }
                    PlayerLook.rotation = Quaternion.LookRotation(-TargetTransform.right, TargetTransform.up);
                    base.transform.rotation = Quaternion.Slerp(base.transform.rotation, PlayerLook.rotation, 20 * Time.deltaTime);
                    if (Ducking == 0 && AgainstWall == 0)
                    {
                        base.animation.CrossFade("Walk");
                        base.transform.position += base.transform.forward * Speed * Time.deltaTime;
                    }
                }
                else
                {
                    if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
                    {
                        if (Speed < 8.5f)
                        {
                            Speed += 20f * Time.deltaTime;
                        }
                        PlayerLook.rotation = Quaternion.LookRotation(TargetTransform.right, TargetTransform.up);
                        base.transform.rotation = Quaternion.Slerp(base.transform.rotation, PlayerLook.rotation, 20 * Time.deltaTime);
                        if (Ducking == 0 && AgainstWall == 0)
                        {
                            base.animation.CrossFade("Walk");
                            base.transform.position += base.transform.forward * Speed * Time.deltaTime;
                        }
                    }
                    else
                    {
                        // Releasing every key stops movement at once, and the next key press ramps
                        // Speed up again from 0.
                        Speed = 0;
                        if (GEDDAN == 1)
                        {
                            // Play restarts the clip rather than blending into it, and the return
                            // keeps Idle and Duck from overriding it.
                            base.animation.Play("geddan");
                            return;
                        }
                        if (Ducking == 0)
                        {
                            base.animation.CrossFade("Idle");
                            return;
                        }
                        base.animation.CrossFade("Duck");
                    }
                }
            }
        }
    }

    /// <summary>
    /// In the air, horizontal speed is fixed at 8.5 with no ramp, and only AgainstWall blocks
    /// movement; Ducking is ignored here.
    /// </summary>
    public virtual void Falling()
    {
        // During the rise of a jump Gravitation is positive, so the Jump or HighJump clip keeps
        // playing until the apex.
        if (Gravitation < 0)
        {
            base.animation.CrossFade("Fall");
        }
        FallDamage += 2f * Time.deltaTime;
        if (Jump == 0)
        {
            // A plain fall sinks at a constant 8 units per second, with no acceleration.
            base.transform.position += base.transform.up * -8f * Time.deltaTime;
            FallDamage += 2f * Time.deltaTime;
        }
        if (Input.GetMouseButtonDown(0) && AttackWait < 0)
        {
            KiwiSound2.Play();
            // Gravitation 2 gives a dash of 8.5 * 2 * 2 = 34 units per second that fades, and ends
            // after (2 - 0.3) / 3, about 0.57 s. AttackWait 5 blocks the next attack for 1 s.
            Gravitation = 2f;
            base.animation.CrossFade("Attack");
            Attack = 2;
            AttackWait = 5f;
            FallDamage = 0;
        }
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
        {
            Speed = 8.5f;
            if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
            {
                PlayerLook.rotation = Quaternion.LookRotation(TargetTransform.forward - TargetTransform.right, TargetTransform.up);
                base.transform.rotation = Quaternion.Slerp(base.transform.rotation, PlayerLook.rotation, 20 * Time.deltaTime);
                if (AgainstWall == 0)
                {
                    base.transform.position += base.transform.forward * Speed * Time.deltaTime;
                }
            }
            else
            {
                if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
                {
                    PlayerLook.rotation = Quaternion.LookRotation(TargetTransform.forward + TargetTransform.right, TargetTransform.up);
                    base.transform.rotation = Quaternion.Slerp(base.transform.rotation, PlayerLook.rotation, 20 * Time.deltaTime);
                    if (AgainstWall == 0)
                    {
                        base.transform.position += base.transform.forward * Speed * Time.deltaTime;
                    }
                }
                else
                {
                    PlayerLook.rotation = Quaternion.LookRotation(TargetTransform.forward, TargetTransform.up);
                    base.transform.rotation = Quaternion.Slerp(base.transform.rotation, PlayerLook.rotation, 20 * Time.deltaTime);
                    if (AgainstWall == 0)
                    {
                        base.transform.position += base.transform.forward * Speed * Time.deltaTime;
                    }
                }
            }
        }
        else
        {
            if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
            {
                Speed = 8.5f;
                if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
                {
                    PlayerLook.rotation = Quaternion.LookRotation(-TargetTransform.forward - TargetTransform.right, TargetTransform.up);
                    base.transform.rotation = Quaternion.Slerp(base.transform.rotation, PlayerLook.rotation, 20 * Time.deltaTime);
                    if (AgainstWall == 0)
                    {
                        base.transform.position += base.transform.forward * Speed * Time.deltaTime;
                    }
                }
                else
                {
                    if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
                    {
                        PlayerLook.rotation = Quaternion.LookRotation(-TargetTransform.forward + TargetTransform.right, TargetTransform.up);
                        base.transform.rotation = Quaternion.Slerp(base.transform.rotation, PlayerLook.rotation, 20 * Time.deltaTime);
                        if (AgainstWall == 0)
                        {
                            base.transform.position += base.transform.forward * Speed * Time.deltaTime;
                        }
                    }
                    else
                    {
                        PlayerLook.rotation = Quaternion.LookRotation(-TargetTransform.forward, TargetTransform.up);
                        base.transform.rotation = Quaternion.Slerp(base.transform.rotation, PlayerLook.rotation, 20 * Time.deltaTime);
                        if (AgainstWall == 0)
                        {
                            base.transform.position += base.transform.forward * Speed * Time.deltaTime;
                        }
                    }
                }
            }
            else
            {
                if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
                {
                    Speed = 8.5f;
                    PlayerLook.rotation = Quaternion.LookRotation(-TargetTransform.right, TargetTransform.up);
                    base.transform.rotation = Quaternion.Slerp(base.transform.rotation, PlayerLook.rotation, 20 * Time.deltaTime);
                    if (AgainstWall == 0)
                    {
                        base.transform.position += base.transform.forward * Speed * Time.deltaTime;
                    }
                }
                else
                {
                    if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
                    {
                        Speed = 8.5f;
                        PlayerLook.rotation = Quaternion.LookRotation(TargetTransform.right, TargetTransform.up);
                        base.transform.rotation = Quaternion.Slerp(base.transform.rotation, PlayerLook.rotation, 20 * Time.deltaTime);
                        if (AgainstWall == 0)
                        {
                            base.transform.position += base.transform.forward * Speed * Time.deltaTime;
                        }
                    }
                }
            }
        }
    }

    public virtual void Jumping()
    {
        // Only a normal jump has the hold phase. Holding Space raises Gravitation from 0.5 to 0.8
        // in about 0.12 s with no decay; reaching 0.8 or releasing Space ends the phase.
        if (Jump == 2 && JumpSpaceBarGone == 0)
        {
            if (Input.GetKey(KeyCode.Space) && Gravitation < 0.8f)
            {
                Gravitation += 2.5f * Time.deltaTime;
            }
            else
            {
                JumpSpaceBarGone = 1;
            }
            base.transform.position += base.transform.up * Gravitation * 20 * Time.deltaTime;
        }
        else
        {
            // After the hold phase, or for a high jump, Gravitation falls by 3 per second. From
            // 0.8 it reaches zero about 0.27 s later; from 2 it reaches zero after about 0.67 s.
            base.transform.position += base.transform.up * Gravitation * 20 * Time.deltaTime;
            Gravitation -= 3f * Time.deltaTime;
        }
        // At the apex the jump ends and OnGround goes to 0, so Update switches to Falling; the
        // slightly negative Gravitation lets Falling keep the Fall clip.
        if (Gravitation < 0)
        {
            Jump = 0;
            OnGround = 0;
            base.animation.CrossFade("Fall");
            return;
        }
        if (Jump == 2)
        {
            base.animation.CrossFade("Jump");
            return;
        }
        base.animation.CrossFade("HighJump");
    }

    public virtual void Attacking()
    {
        // The dash moves only in the air, away from walls, and when a sweep of the rigidbody along
        // forward finds nothing within 0.2 units. A ground attack therefore only plays its
        // animation.
        if (!base.rigidbody.SweepTest(base.transform.forward, out hit, 0.2f) && AgainstWall == 0 && OnGround == 0)
        {
            base.transform.position += base.transform.forward * 8.5f * 2 * Gravitation * Time.deltaTime;
        }
        Gravitation -= 3f * Time.deltaTime;
        // When the attack ends, it clears Attack and OnGround and zeroes Gravitation, so the next
        // frame falls under Falling's plain -8 drop.
        if (Gravitation < 0.3f)
        {
            Attack = 0;
            OnGround = 0;
            Gravitation = 0;
            base.animation.CrossFade("Fall");
            return;
        }
        if (OnGround == 0)
        {
            base.animation.CrossFade("Attack");
            return;
        }
        if (OnGround == 1)
        {
            base.animation.Play("GroundAttack2");
        }
    }

    /// <summary>
    /// Knockback moves backward at the last Speed and follows a small arc driven by Gravitation.
    /// With HP at 0, HitWait never drains, so Hit repeats every frame until Update reloads the
    /// level.
    /// </summary>
    public virtual void Hit()
    {
        if (HP > 0)
        {
            HitWait -= 5 * Time.deltaTime;
            base.transform.position -= base.transform.forward * Speed * 1 * Time.deltaTime;
            base.transform.position += base.transform.up * Gravitation * 20 * Time.deltaTime;
            Gravitation -= 3f * Time.deltaTime;
        }
        base.animation.CrossFade("Hit");
        invincibility = 10f;
    }

    /// <summary>
    /// Shows one display per HP point: HP 2 turns displays 1 and 2 on and 3 and 4 off. HP 0 also
    /// shows GameOver and starts Update's reload countdown.
    /// </summary>
    public virtual void CheckHealt()
    {
        KiwiFruitHUD.active = true;
        KiwiFruitAnzeigen = 2.5f;
        if (HP > 4)
        {
            HP = 4;
        }
        if (HP == 0)
        {
            GameOver.active = true;
        }
        if (HP > 3)
        {
            KiwiFruitDisplay4.active = true;
        }
        else
        {
            KiwiFruitDisplay4.active = false;
        }
        if (HP > 2)
        {
            KiwiFruitDisplay3.active = true;
        }
        else
        {
            KiwiFruitDisplay3.active = false;
        }
        if (HP > 1)
        {
            KiwiFruitDisplay2.active = true;
        }
        else
        {
            KiwiFruitDisplay2.active = false;
        }
        if (HP > 0)
        {
            KiwiFruitDisplay1.active = true;
            return;
        }
        KiwiFruitDisplay1.active = false;
    }

    public virtual void CheckCoins()
    {
        BellHUD.active = true;
        // Coins appear on the panel and text named Bell.
        BellText.text = Coins.ToString();
        BellAnzeigen = 2.5f;
    }

    public virtual void CheckLamps()
    {
        LampHUD.active = true;
        // Shows progress such as "3/5"; Update starts the final cutscene at exactly 5.
        LampText.text = Lamps + "/5";
        LampAnzeigen = 2.5f;
    }

    public virtual void CheckTokens()
    {
        // No text is set here; Update checks the four token flags when this panel's timer runs
        // out.
        TokenHUD.active = true;
        TokenAnzeigen = 2.5f;
    }

    public virtual void CheckGrapes()
    {
        GrapeHUD.active = true;
        GrapeText.text = Grapes.ToString();
        GrapeAnzeigen = 2.5f;
    }

    public virtual void OnCollisionEnter(Collision col)
    {
        // AgainstWall is a single flag rather than a count. Leaving any wall clears it, even when
        // another wall is still being touched.
        if (col.gameObject.tag == "wall")
        {
            Debug.Log("COLLISION");
            AgainstWall = 1;
        }
    }

    public virtual void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag == "wall")
        {
            Debug.Log("COLLISIONOFF");
            AgainstWall = 0;
        }
    }
}
