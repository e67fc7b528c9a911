// Stand-in for UnityScript's runtime library: the scripts import the namespace UnityScript.Lang but call
// nothing of it, so it is only declared.
namespace UnityScript.Lang
{
}
