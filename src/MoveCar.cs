/*
 * Drives a NavMeshAgent through the MovePoint components under Path. Update starts the route
 * coroutine once, after Start has cached the points and Constants.BeginPressed is set with auto
 * move on. The coroutine re-targets every half second and advances within 5 units.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
public class MoveCar : MonoBehaviour
{
    public Transform Path;
    public bool loop_path;
    public bool is_auto_move;
    private bool is_auto_move_triggered;
    
    private MovePoint[] _Path ;
    
    private NavMeshAgent agent;

    public int index; // current where the car is
    
    // Use this for initialization
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        setPath();
    }
    void Update()
    {
        if (!is_auto_move_triggered && Constants.BeginPressed && is_auto_move && _Path != null)
        {
            moveCar();
            is_auto_move_triggered = true;
        }

    }

    public void setPath()
    {
        _Path = this.Path.GetComponentsInChildren<MovePoint>();
    }

    public void moveCar()
    {
        StartCoroutine("CarMoveRoutine");
    }

    IEnumerator CarMoveRoutine()
    {
        float thresholdDistance = 5; // little more than car's speed
        int index; // current where the car is

        // index only advances when the car is near its point; with loop_path it wraps to 0, so the
        // loop then ends only on EnemyScript.StopAllCars.
        for (index = 0; index < _Path.Length; )
        {
            if (EnemyScript.StopAllCars)
            {
                break;
            }
            if (agent.isActiveAndEnabled)
            {
                agent.SetDestination(_Path[index].transform.position);
            }
            yield return new WaitForSeconds(0.5f);
            // A car 4 units away advances to the next point; one 6 away keeps the same target for
            // another pass.
            if (Vector3.Distance(this.transform.position, _Path[index].transform.position) < thresholdDistance)
            {
                index++;
                if (this.loop_path && index == _Path.Length)
                {
                    index = 0;
                }
            }
        }
        agent.enabled = false;
    }
}
