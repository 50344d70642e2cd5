/*
 * Draws one debug gizmo of the chosen shape and colour at a world position through Unity's Gizmos
 * API.
 */
using UnityEngine;

namespace ExitGames.Client.GUI
{
    /// <summary>
    /// Basic Gizmo drawer class for debug drawing.
    /// </summary>
    public class GizmoTypeDrawer
    {
        /// <summary>Draws a Gizmo (icon) at the position.</summary>
        public static void Draw(Vector3 center, GizmoType type, Color color, float size)
        {
            // Gizmos.color is shared static state, so this colour also stays in effect for any
            // gizmo drawn afterwards.
            Gizmos.color = color;

            // A type without a case draws nothing, though the colour is still changed.
            switch (type)
            {
                case GizmoType.Cube:
                    Gizmos.DrawCube(center, Vector3.one * size);
                    break;
                case GizmoType.Sphere:
                    // Size is a diameter here, so size 2 gives radius 1 and matches a cube of edge
                    // 2.
                    Gizmos.DrawSphere(center, size * 0.5f);
                    break;
                case GizmoType.WireCube:
                    Gizmos.DrawWireCube(center, Vector3.one * size);
                    break;
                case GizmoType.WireSphere:
                    Gizmos.DrawWireSphere(center, size * 0.5f);
                    break;
            }
        }
    }
}
