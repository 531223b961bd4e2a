using UnityEngine;

/// <summary>
/// Singleton holding a single money string.
/// </summary>
public class RecommendMoney : Singleton<RecommendMoney>
{
    public string money;
    
}
