/*
 * Holds a version string and the down link that small_ui.gengxin opens.
 */
using UnityEngine;

public class VersionMseeage : Singleton<VersionMseeage>
{
    public string down;
    public string version;
}
