using System;
using System.Collections.Generic;
using sydaVio.Observer;
using UnityEngine;

namespace sydaVio.Utils
{
    [Author( "Jordan Pike", Version = 1.0 )]
    public static class Utilities
    {
        /// <summary>
        /// Compute the adjusted size and position for camera.
        /// </summary>
        public static Pack ExecuteAdjusting( Camera cameraToAdjust, int screenAspect )
        {
            if( Screen.width > Screen.height )
            {
                cameraToAdjust.orthographicSize = screenAspect * 0.005f;
            }
            else
            // For phones I use different orthoSize formula, if you adjust for other screens, project will not be looking as it should!
            {
                var size = screenAspect * 1.0f / Screen.width * ( Screen.height / 2.0f ) / 100f;

                cameraToAdjust.orthographicSize = size;
            }

            var leftLowVertex = (Vector2)cameraToAdjust.ViewportToWorldPoint( new Vector2( 0f, 0f ) );
            var rightUpVertex = (Vector2)cameraToAdjust.ViewportToWorldPoint( new Vector2( 1f, 1f ) );

            return new Pack{ Parameters = new object[]{ leftLowVertex, rightUpVertex } };
        }

        public static void Each< T >( this IEnumerable< T > ie, Action< T, int > action )
        {
            var i = 0;
            foreach( var e in ie )
            {
                action( e, i++ );
            }
        }
    }
}
