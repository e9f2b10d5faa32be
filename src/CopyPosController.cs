/*
 * Keeps this object at a horizontal offset of twice Setting.width times direction from a target
 * body, updating after movement each frame. It forwards its trigger contacts to the parent's
 * ScriptOnParent, along with which copy was hit.
 */
using UnityEngine;

public class CopyPosController : MonoBehaviour
{
    public int direction;
    Rigidbody2D rigidbodyOb;
    ScriptOnParent scriptOnParent;
    public Rigidbody2D target;

    float deltaPosX;

    void Start()
    {
        // With a width of 5, direction -1 places the copy 10 units to the left of the target.
        deltaPosX = Setting.width * direction * 2;
        scriptOnParent = transform.parent.GetComponent<ScriptOnParent>();
        rigidbodyOb = GetComponent<Rigidbody2D>();
        if (target == null)
            target = transform.parent.GetComponent<Rigidbody2D>();
        updatePosition();
    }

    void LateUpdate()
    {
        updatePosition();
    }

    void updatePosition()
    {
        rigidbodyOb.transform.position = new Vector3(deltaPosX + target.transform.position.x, target.transform.position.y);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        scriptOnParent.onChildTriggerEnter(gameObject, other);

    }
}
