using UnityEngine;

/// <summary>
/// Drops a random number of silver coins scattered around this object.
/// </summary>
public class CoinCtrl : MonoBehaviour
{
    public float minCount;
    public float maxCount;  
    [Range(0.0f, 1.0f)] public float goldDropChance = 0.3f;
    public float offsetValue = 0.15f;

    private void DropCoins()
    {
        // The float Random.Range is truncated, so maxCount is reached only if the result equals it
        // exactly; minCount 2, maxCount 5 gives 2–4 coins, and maxCount <= minCount gives
        // minCount.
        int value = (int)Random.Range(minCount, maxCount);  // minCount~maxCount 사이에서 랜덤으로 동전개수 지정

        for (int i = 0; i < value; ++i)
        {
            GameObject CoinObject = DynamicCoinsPool.instance.GetSilverCoin();

            // Offset (-offsetValue ~ offsetValue) 범위 랜덤으로 적용
            Vector3 offsetPos = new Vector3(Random.Range(-offsetValue, offsetValue), 
                                            Random.Range(-offsetValue, offsetValue)
                                            , 0.0f);

            CoinObject.transform.position = transform.position + offsetPos;   // OffsetPos value를 더해 동전의 위치를 무작위로 변경
            CoinObject.transform.rotation = Quaternion.identity;              // 모든 회전 값을 0으로 설정 (회전 없음)
            CoinObject.SetActive(true);
        }
    }

}
