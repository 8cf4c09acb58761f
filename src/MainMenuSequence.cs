/*
 * Plays a scripted menu scene in which the character runs forward through its Rigidbody each frame
 * while a coroutine cuts the camera between preset points. It then stops the run and starts an
 * attack animation. An animation event on the spell calls the spell handler, which shows the
 * effect and knocks nearby tagged props away. The playerMovement flag links the movement in Update
 * to the attack methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuSequence : MonoBehaviour
{
    [ReadOnly]
    public Animator animator;
    [ReadOnly]
    public Rigidbody rigidbody;
    public GameObject SpellAttackEffect;
    public Transform[] CameraPoints;
    public Transform mainCamera;
    [ReadOnly]
    public Collider[] colliders;
    private bool playerMovement = true;
    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
        rigidbody = GetComponent<Rigidbody>();
        // The components must be fetched first, because EnableAnimation sets animator parameters
        // right away.
        EnableAnimation();
    }
    void EnableAnimation()
    {
        animator.SetFloat("RunSpeed", 1);
        animator.SetBool("isRun", true);
        StartCoroutine(CameraSetup());
    }
    // Update is called once per frame
    void Update()
    {
        if (playerMovement)
        {
            // The step is 0.2 units per frame, so the run speed depends on the frame rate.
            rigidbody.MovePosition(transform.position + transform.forward * 0.2f);
        }
    }
    private void PlayAttackAnimation(int animationIndex)
    {
        playerMovement = false;
        animator.SetBool("isAttack", true);
        animator.SetBool("isRun", false);
        animator.SetFloat("AttackFactor", animationIndex);
    }

    /// <summary>
    /// CameraPoints needs at least six entries, because indices 0 to 5 are used.
    /// </summary>
    IEnumerator CameraSetup()
    {
        AssignCameraPosition(0);
        yield return new WaitForSeconds(3);
        AssignCameraPosition(1);
        yield return new WaitForSeconds(1);
        AssignCameraPosition(2);
        yield return new WaitForSeconds(1.5f);
        AssignCameraPosition(3);
        yield return new WaitForSeconds(1);
        AssignCameraPosition(4);
        yield return new WaitForSeconds(0.1f);
        // The attack starts 6.6 seconds after Start (3 + 1 + 1.5 + 1 + 0.1), and point 5 follows 2
        // seconds later.
        PlayAttackAnimation();
        yield return new WaitForSeconds(2);
        AssignCameraPosition(5);
    }

    private void AssignCameraPosition(int index)
    {
        mainCamera.transform.position = CameraPoints[index].position;
        mainCamera.transform.rotation = CameraPoints[index].rotation;
    }
    private void PlayAttackAnimation()
    {
        animator.SetBool("isRun", false);
        animator.SetFloat("RunSpeed", 0);
        playerMovement = false;
        // The int overload sets isAttack to true and AttackFactor to 7.
        PlayAttackAnimation(7);
    }

    #region AnimationEvents1
    public void LeaveRightFootPrint()
    {

    }
    public void LeaveLeftFootPrint()
    {

    }
    public void JumpStompAnimationEvent1()
    {

    }
    public void JumpStompAnimationEvent2()
    {

    }
    public void CameraShakeOnStompAttack()
    {

    }
    public void SpellAttack1AnimationEvent()
    {
        SpellAttackEffect.SetActive(true);
        Attack();
    }
    #endregion

    public void Attack()
    {
        // The sphere is centred 5 units ahead and has a radius of 40.
        colliders = Physics.OverlapSphere(transform.position + transform.forward * 5, 40);
        for (int i = 0; i < colliders.Length; i++)
        {
            if (colliders[i].CompareTag("Tree") || colliders[i].CompareTag("TrafficLights") || colliders[i].CompareTag("Lights") || colliders[i].CompareTag("Bench") || colliders[i].CompareTag("MailBox") || colliders[i].CompareTag("Hydrant") || colliders[i].CompareTag("Fences") || colliders[i].CompareTag("Bush"))
            {
                // A Rigidbody is added only to props that lack one, so each prop can take the
                // impulse.
                if (!colliders[i].gameObject.GetComponent<Rigidbody>())
                {
                    colliders[i].gameObject.AddComponent<Rigidbody>();
                }
                colliders[i].GetComponent<Rigidbody>().drag = 1;
                SingeltonBase<SoundManager>.Instance.playOtherSound(8);
                colliders[i].GetComponent<Rigidbody>().AddForce(transform.forward * 35, ForceMode.Impulse);
                // Retagging stops the same prop from matching in a later Attack call.
                colliders[i].tag = "Untagged";
            }
        }
    }
}
