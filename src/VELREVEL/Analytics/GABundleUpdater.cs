/*
 * Declares a MonoBehaviour that runs in edit mode and defines no members.
 */
using UnityEngine;

namespace VELREVEL.Analytics
{
    [ExecuteInEditMode]
    public class GABundleUpdater : MonoBehaviour
    {

    }
}
