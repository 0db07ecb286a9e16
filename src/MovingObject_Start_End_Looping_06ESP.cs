/*
 * Moves an object from startPoint toward endPoint, teleports it back to the start on arrival, then
 * holds it there WaitTime seconds before the next run.
 */
using UnityEngine;

public class MovingObject_Start_End_Looping_06ESP : MonoBehaviour
{
    public GameObject objectToMove;
    public Transform startPoint;
    public Transform endPoint;
    public float moveSpeed;
    public double WaitTime;
    private double Timer;
    private bool Stopped;
    private Vector3 currentTarget;

    void Start()
    {
        currentTarget = endPoint.position;
    }

    void Update()
    {
        if (!Stopped)
        {
            objectToMove.transform.position = Vector3.MoveTowards(objectToMove.transform.position, currentTarget, moveSpeed * Time.deltaTime);
            if (objectToMove.transform.position == endPoint.position)
            {
                objectToMove.transform.position = startPoint.position;
            }
            // Placed after the move and teleport, this also fires right after a wrap-around, so
            // with WaitTime 2 each loop pauses two seconds at the start.
            if (objectToMove.transform.position == startPoint.position)
            {
                Timer = 0;
                Stopped = true;
            }
        }
        else
        {
            Timer = Timer + Time.deltaTime;
            if (Timer >= WaitTime)
            {
                Stopped = false;
                Timer = 0;
            }
        }
    }
}
