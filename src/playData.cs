using UnityEngine;

/// <summary>
/// Serializable so stage scores can be saved and loaded as one object.
/// </summary>
[System.Serializable]
public class playData
{
    // 각 스테이지 별 획득 점수 저장 배열 -> 현재는 stage 0, 1만 존재
    public int[] stageScores = new int[2]; 

    public void SetStageScore(int stageIndex, int score)
    {
        // Out-of-range indexes are ignored.
        if (stageIndex >= 0 && stageIndex < stageScores.Length)
        {
            stageScores[stageIndex] = score;
        }
    }

    public int GetStageScore(int stageIndex)
    {
        if (stageIndex >= 0 && stageIndex < stageScores.Length)
        {
            return stageScores[stageIndex];
        }
        // Unknown stages read as a score of 0.
        return 0;
    }
}
