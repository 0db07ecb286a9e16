/*
 * Moves an object back and forth between startPoint and endPoint at moveSpeed.
 */
using UnityEngine;

public class MovingObject_Start_End_Start_06ESP : MonoBehaviour
{

    public GameObject objectToMove;
    public Transform startPoint;
    public Transform endPoint;
    public float moveSpeed;
    private Vector3 currentTarget;

    void Start()
    {
        currentTarget = endPoint.position;
    }

    void Update()
    {

        objectToMove.transform.position = Vector3.MoveTowards(objectToMove.transform.position, currentTarget, moveSpeed * Time.deltaTime);
        // MoveTowards lands exactly on the target once the remaining distance is within one step,
        // so these equality checks catch each arrival and flip the target.
        if (objectToMove.transform.position == endPoint.position)
        {
            currentTarget = startPoint.position;
        }
        if (objectToMove.transform.position == startPoint.position)
        {
            currentTarget = endPoint.position;
        }
    }
}
