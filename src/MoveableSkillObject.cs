/*
 * Each frame moves the object by xSpeed and ySpeed per second along its own axes. While
 * isAttacking, it also kills every "Enemy"-tagged collider on a ray toward its facing. Touching an
 * enemy trigger kills that enemy too unless canCastByBox is off. The object destroys itself once
 * no camera renders it.
 */
using UnityEngine;

public class MoveableSkillObject : MonoBehaviour
{
    public float xSpeed;
    public float ySpeed;
    public Transform rayOrigional;
    public float rayLength;
    private RaycastHit2D[] hits;
    public bool isAttacking = false;
    public bool canCastByBox = true;

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector2(xSpeed * Time.deltaTime, ySpeed * Time.deltaTime));
        if (isAttacking)
        {
            Debug.DrawRay(rayOrigional.position, GetRayDirection() * rayLength, Color.red);
            hits = Physics2D.RaycastAll(rayOrigional.position, GetRayDirection(), rayLength);
            if (hits.Length > 1)
            {
                foreach (RaycastHit2D hit in hits)
                {
                    if (hit.collider.tag == "Enemy")
                    {
                        SoundManager.Instance.MakeRandomHitSound();
                        SpecialEffectsHelper.Instance.GenRandomSkillEffect(hit.collider.gameObject);
                        hit.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
                    }
                }
            }

        }
    }

    public Vector2 GetRayDirection()
    {
        // Quaternion y is 0 with no turn and ±1 after a 180° turn about Y. Only a magnitude of 1
        // selects left, so a 90° turn (about 0.707) still casts right.
        if (Mathf.Abs(transform.rotation.y) < 1)
        {
            return Vector2.right;
        }
        else
        {
            return Vector2.left;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy" && canCastByBox)
        {
            other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
            SpecialEffectsHelper.Instance.GenRandomSkillEffect(other.gameObject);
            SoundManager.Instance.MakeRandomHitSound();
        }
    }

    /// <summary>
    /// Fires when the renderer leaves every camera's view, including the scene view in the editor.
    /// </summary>
    void OnBecameInvisible()
    {
        Remove();
    }

    public void Remove()
    {
        Destroy(gameObject);
    }
}
