/*
 * Draws a loaded model through its BasicEffect materials, with an opacity and a world rotation set
 * from outside through the public fields. Each Draw recomputes the bone transforms and resets
 * lighting, alpha and matrices on every effect before drawing each mesh; Dispose only drops the
 * model reference.
 */
#region Using Statements
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace AvatarRailPanic
{
    /// <summary>
    /// A model drawn with its basic effects, rotated and faded.
    /// </summary>
    class BaseModel : IDisposable
    {
        #region Fields
        Model model;

        public float alpha = 1;
        public float rotationY;
        public Matrix RotationMatrix = Matrix.Identity;
        #endregion

        public BaseModel(Model model)
        {
            this.model = model;
        }

        /// <summary>
        /// Draws the model; the projection given already holds the aspect ratio.
        /// </summary>
        public void Draw(float aspectRatio, Matrix view, Matrix projection)
        {
            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in model.Meshes)
            {
                // The loop casts each effect, so every one must be a BasicEffect.
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    effect.Alpha = alpha;
                    // The bone transform applies first and RotationMatrix after, so the rotation
                    // turns the whole posed model about its origin.
                    effect.World = transforms[mesh.ParentBone.Index] * RotationMatrix;
                    effect.View = view;
                    effect.Projection = projection;
                }
                mesh.Draw();
            }
        }

        public void Dispose()
        {
            model = null;
        }
    }
}
