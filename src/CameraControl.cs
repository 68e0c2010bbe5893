using UnityEngine;

/// <summary>
/// Follows Target on x and y while keeping the camera's own z.
/// </summary>
public class CameraControl : MonoBehaviour
{
    public Transform Target;
    
    void Start() {}
    // --> 카메라가 지정한 Target을 추적하며, 이동 반경을 제한한다.
    void Update() {
        //카메라 이동 반경
        Vector3 minPosition = new Vector3(-1.5f, -1.5f, 0);
        Vector3 maxPosition = new Vector3(1.5f, 1.5f, 0);
        
        //카메라 위치측정기
        Vector3 pos = Target.position;
        pos.z = transform.position.z;              
        // E.g. a target at x = 4 gives x = 1.5.
        pos.x = Mathf.Clamp(pos.x, minPosition.x, maxPosition.x);       // pos.x의 값이 minPosition.x보다 작으면 minPosition.x를 리턴, 
                                                                        // pos.x의 값이 maxPosition.x보다 크면 maxPosition.x를 리턴
        pos.y = Mathf.Clamp(pos.y, minPosition.y, maxPosition.y);

        transform.position = pos;
    }
}
