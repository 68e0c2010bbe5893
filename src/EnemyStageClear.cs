using UnityEngine;

public class EnemyStageClear : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Empty; calling it has no effect.
    /// </summary>
    public void StageClear()
    {

    }
}
