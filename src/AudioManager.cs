using UnityEngine;
/// <summary>
/// Keys for PlaySound. Attack also plays for power strikes.
/// </summary>
public enum AudioSound { Attack , Bomb , enemy_dead , hurt3 , pause , wingame , jump}
public enum AudioMusic { music }
