using UnityEngine;

public class CameraShake : MonoBehaviour
{
    private Transform camTransform;         // 카메라의 기본 Transform

    public float shakeTime = 0.4f;          // 흔들리는 시간
    public float shakeAmount = 0.7f;        // 흔들림의 정도
    public float decreaseFactor = 1f;       // 흔들림 시간이 줄어드는 속도

    Vector3 originalPos;                    // 원위치 저장
    bool active;
    float shakeTimer;                       // 흔들림을 위한 타이머

    void Awake()
    {
        camTransform = transform;    // 현재 카메라의 Transform을 불러오기
    }

    /// <summary>
    /// Calling this during a shake restarts the timer and keeps the origin captured when the
    /// shake began.
    /// </summary>
    public void ShakeIt()   // 흔들림 시작에 필요한 것들 총집합
    {
        shakeTimer = shakeTime;                                 // 시간 넣기
        if (!active)
        {
            originalPos = camTransform.localPosition;           // 원 위치 끌어오기
        }
        active = true;
    }

    void Update()
    {
        if (!active)     // active가 false면
        {
            return;
        }

        if (shakeTimer > 0)  // shake의 시간이 0보다 클 동안 흔들리기
        {
            // Offset shrinks with the remaining time: at shakeTimer 0.4 and shakeAmount 0.7 the
            // offset is up to 0.28 units. insideUnitSphere also moves z.
            camTransform.localPosition = originalPos + (Random.insideUnitSphere * shakeAmount * shakeTimer);        // localPosition 흔들었다가 되돌리는 현상
            shakeTimer -= Time.deltaTime * decreaseFactor;                                                          // shake의 시간을 1초마다 decreaseFactor씩 감소시키기
        }
        else 
        {
            Normalize();
        }
    }

    /// <summary>
    /// Puts the camera back at the position captured in ShakeIt.
    /// </summary>
    public void Normalize()
    {
        shakeTimer = 0f; 
        camTransform.localPosition = originalPos;      // 흔들림이 끝나면 원래 위치로 돌아가기
        active = false;
    }
    
}
