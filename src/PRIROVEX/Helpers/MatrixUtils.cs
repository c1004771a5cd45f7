/*
 * Builds view, projection and facing matrices from viewport sizes and positions, mostly through
 * the framework's Matrix factories; RotateToFace instead assembles an orthonormal basis by hand
 * from cross products.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace PRIROVEX.Helpers
{
    public static class MatrixUtils
    {
        public static Matrix RotateToFace(Vector3 objectPos, Vector3 facePos, Vector3 up)
        {
            // Points from the target to the object; facePos must not lie straight along up from
            // objectPos, or the cross product below is zero and has no direction to normalize.
            Vector3 look = objectPos - facePos;
            Vector3 side = Vector3.Cross(up, look);
            side.Normalize();
            Vector3 viewUp = Vector3.Cross(side, up);
            viewUp.Normalize();
            Vector3 direction = Vector3.Cross(viewUp, side);
            // viewUp is perpendicular to up, so the third row stays at right angles to the up axis
            // and the result turns only about that axis.
            return new Matrix(side.X, side.Y, side.Z, 0, direction.X, direction.Y, direction.Z, 0, viewUp.X, viewUp.Y, viewUp.Z, 0, 0, 0, 0, 1);
        }

        public static Matrix OrthograpicProjectionTopLeft(Viewport viewport, float near = 1.0e-3f, float far = 1.0e6f)
        {
            // Centered on the origin; the viewport's X and Y offset plays no part.
            return Matrix.CreateOrthographic(viewport.Width, viewport.Height, near, far);
        }

        public static Matrix OrthograpicProjection(Viewport viewport, float near = 1.0e-3f,
            float far = 10000f)
        {
            var halfWidth = viewport.Width * 0.5f;
            var halfHeight = viewport.Height * 0.5f;

            // Bottom and top are swapped so y grows downward; an 800x600 viewport at (0,0) gives
            // left -400, right 400, top -300, bottom 300.
            return Matrix.CreateOrthographicOffCenter(
                -halfWidth - viewport.X, halfWidth + viewport.X,
                halfHeight + viewport.Y, -halfHeight - viewport.Y, near, far);
        }

        public static Matrix OrthographicView(Vector2 location, float zPos = 10f)
        {
            return Matrix.CreateLookAt(new Vector3(location, zPos), new Vector3(location, 0.0f), Vector3.Up);
        }

        public static Matrix PerspectiveProjection(Viewport viewport,
           float fovAngle = 90f,
           float near = 1.0e-5f, float far = 1.0e6f)
        {
            // fovAngle is given in degrees and converted here.
            return Matrix.CreatePerspectiveFieldOfView(
                MathHelper.ToRadians(fovAngle),
                viewport.AspectRatio, near, far);
        }
    }
}
