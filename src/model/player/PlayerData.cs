/*
 * Empty Unity component with no fields or behaviour of its own.
 */
namespace com.garlator.model.player
{
    using UnityEngine;

    public class PlayerData : MonoBehaviour
    {
    }
}
