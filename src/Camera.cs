#region Using Statements
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace AvatarRailPanic
{
    /// <summary>
    /// How a camera moves. A static camera does not move by itself.
    /// </summary>
    enum CameraType
    {
        Static,
    }

    /// <summary>
    /// A camera with named set-ups, each a position, a target and a projection.
    /// </summary>
    class Camera
    {
        #region Fields
        struct Setup
        {
            public Vector3 Position, Target;
            public float FieldOfView, NearPlane, FarPlane;
        }

        Dictionary<string, Setup> setups = new Dictionary<string, Setup>();
        Setup current;
        Viewport viewport;

        public bool MotionBlend;
        public CameraType Type;
        public Vector3 Position;
        #endregion

        public Camera(Viewport viewport)
        {
            this.viewport = viewport;
        }

        public void Add(string name, Vector3 position, Vector3 target, float fieldOfView, float nearPlane, float farPlane)
        {
            setups[name] = new Setup { Position = position, Target = target, FieldOfView = fieldOfView, NearPlane = nearPlane, FarPlane = farPlane };
        }

        /// <summary>
        /// Makes the named set-up the current one, and moves the camera to its position.
        /// </summary>
        public void Set(string name)
        {
            current = setups[name];
            Position = current.Position;
        }

        /// <summary>
        /// A static camera does not move by itself: only what sets Position carries it.
        /// </summary>
        public void Update(GameTime gameTime) { }

        public Matrix GetView()
        {
            return Matrix.CreateLookAt(Position, current.Target, Vector3.Up);
        }

        public Matrix GetProjection()
        {
            return Matrix.CreatePerspectiveFieldOfView(current.FieldOfView, viewport.AspectRatio, current.NearPlane, current.FarPlane);
        }
    }
}
