/// <summary>
/// Called by GUIRoot after the resolution changes, to lay the screens out again.
/// </summary>
public delegate void ResetScreenAdpt();
