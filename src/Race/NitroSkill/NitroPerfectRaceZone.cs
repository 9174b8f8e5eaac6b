/*
 * Component holding the end and start group indexes of a track zone.
 */
using UnityEngine;

namespace Revolt3.Race.Skill
{
    public class NitroPerfectRaceZone : MonoBehaviour
    {
        public int EndGroupIndex;
        public int StartGroupIndex;
    }
}
