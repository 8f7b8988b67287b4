/*
 * Declares two delegate types: a parameterless callback and a string-taking one.
 */
namespace HostPC
{
    public delegate void delSaveParams();
    public delegate void delShowMsg(string _strValue);

}
