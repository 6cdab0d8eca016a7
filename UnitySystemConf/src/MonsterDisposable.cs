/// <summary>
/// CData_Monster m_Disposable: Yes marks a monster with a single life (isOnceLife).
/// </summary>
public enum MonsterDisposable
{
    MonsterDisposable_No = 0,
    MonsterDisposable_Yes = 1,
}
