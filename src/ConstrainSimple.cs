/*
 * Makes this object follow a target's position after the frame's other updates, but only when the
 * target has moved since the last copy, and keeps its rotation at zero.
 */
using UnityEngine;
/*
 * Набедренный модуль для связи кружка с мобом. 
 */
public class ConstrainSimple : MonoBehaviour
{

    public Transform target;
    private Transform _myTrans;
    private Vector3 _targetLastPosition;
    public bool lockY = true;
    void Awake()
    {
        _myTrans = transform;
        if (target)
        {
            _targetLastPosition = target.position;
        }

    }
    void LateUpdate()
    {
        ProcessConstrain();
    }

    void ProcessConstrain()
    {
        // The check compares against the last copied position, so nothing is written while the
        // target stands still; if target was empty at Awake, the baseline is the origin.
        if (target && target.position - _targetLastPosition != Vector3.zero)
        {

            if (lockY)
            {
                _myTrans.position = new Vector3(target.position.x, 0.015f, target.position.z);
            }
            else
            {
                _myTrans.position = new Vector3(target.position.x, target.position.y, target.position.z);
            }
            _targetLastPosition = target.position;
        }
        // This runs every frame, even with no target, so rotation never drifts.
        _myTrans.eulerAngles = Vector3.zero;

    }

}
