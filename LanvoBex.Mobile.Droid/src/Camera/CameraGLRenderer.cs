/*
 * Serves as both the GL surface renderer and a CameraX image analyzer for a camera preview. When
 * the GL surface is created it allocates one GL texture, wraps it in a SurfaceTexture and passes a
 * Surface to the SurfaceCreated callback. OnSurfaceChanged records the surface size and Analyze
 * records the size of each analyzed frame. Setting AspectRatio or Camera checks that the camera,
 * viewport size and image size are all known. If they are, it queues ScalePreviewWith4_3 onto the
 * GL thread, which narrows the viewport to a centered 4:3 band and builds a rotate-and-scale
 * matrix in cameraTexMatrix. Each frame draw issues a single four-vertex triangle fan.
 */
using System;
using Android.Graphics;
using Android.Opengl;
using Android.Views;
using AndroidX.Camera.Core;

namespace LanvoBex.Mobile.Droid.Camera
{
    using System;
    using AndroidX.Camera.Core;
    using Android.Graphics;
    using Android.Opengl;
    using Android.Views;
    using Javax.Microedition.Khronos.Opengles;
    using Object = Java.Lang.Object;
    using Matrix = Android.Opengl.Matrix;
    
    /// <summary>
    /// Derives from Java.Lang.Object so one instance can be handed to Java both as the
    /// GLSurfaceView renderer and as the ImageAnalysis analyzer.
    /// </summary>
    public class CameraGLRenderer : Object, GLSurfaceView.IRenderer, ImageAnalysis.IAnalyzer
    {
        /// <summary>
        /// Quad corners in fan order: top-right, bottom-right, bottom-left, top-left. Each corner
        /// is x, y, z with z fixed at 0.
        /// </summary>
        private readonly float[] cameraVertexPos =
            {
                1f,  1f,  0f,
                1f, -1f,  0f,
                -1f, -1f,  0f,
                -1f,  1f,  0f
            };

        /// <summary>
        /// Texture coordinates pair one-to-one with the corners above, so (1,1) maps to the
        /// top-right corner and (0,0) to the bottom-left.
        /// </summary>
        private readonly float[] cmeraTexCoord =
            {
                1f,  1f,
                1f,  0f,
                0f,  0f,
                0f, 1f
            };

        private readonly float[] topMarkVertexPos =
            {
                1f,  1f,
                1f, -1f,
                -1f, -1f,
                -1f,  1f
            };

        private readonly float[] topMarkTexCoord =
            {
                1f,  1f,  
                1f,  0f,
                0f,  0f,
                0f, 1f
            };

        private readonly float[] bottomMarkVertexPos =
            {
                1f,  1f,
                1f, -1f,
                -1f, -1f,
                -1f,  1f
            };
        
        private readonly float[] bottomTexCoord =
            {
                1f,  1f,
                1f,  0f,
                0f,  0f,
                0f, 1f
            };
        
        /// <summary>
        /// 4x4 matrices in the 16-float layout used by Android.Opengl.Matrix. Init sets each one to
        /// identity.
        /// </summary>
        private readonly float[] cameraTexMatrix = new float[16];
        private readonly float[] topMatrix = new float[16];
        private readonly float[] bottomMatrix = new float[16];

        private int _vao;
        private int[] _vbo;

        /// <summary>
        /// Stays zero until OnSurfaceChanged runs, which keeps CheckPrepared false and so blocks
        /// rescaling.
        /// </summary>
        private int _viewPortWidth;
        private int _viewPortHeight;

        /// <summary>
        /// Overwritten by every analyzed frame, so these always hold the most recent frame size.
        /// </summary>
        private int _imageWidth;
        private int _imageHeight;
        
        private AspectRatio _aspectRatio;

        private GLSurfaceView _glSurfaceView;

        public ICamera _camera;

        /// <summary>
        /// Source copied by ResetMatrix. The matrix fields stay readonly references and are
        /// overwritten in place.
        /// </summary>
        private static readonly float[] IdentiyMatrix =
        {
            1f,  0f,  0f,  0f,
            0f, 1f,  0f,  0f,
            0f, 0f,  1f,  0f,
            0f, 0f, 0f, 1f
        };

        public CameraGLRenderer(GLSurfaceView glSurfaceView)
        {
            _glSurfaceView = glSurfaceView;
            
            Init();
        }

        public AspectRatio AspectRatio
        {
            get => _aspectRatio;
            set
            {
                _aspectRatio = value;
                // Takes effect only when CheckPrepared passes. Otherwise the value is stored and
                // nothing is queued.
                ReCalculateScale();
            }
        }

        public ICamera Camera
        {
            get => _camera;
            set
            {
                _camera = value;
                ReCalculateScale();
            }
        }

        private void Init()
        {
            ResetMatrix(cameraTexMatrix);
            
            ResetMatrix(topMatrix);
            
            ResetMatrix(bottomMatrix);
        }

        private void ResetMatrix(float[] matrix)
        {
            // Copies all 16 values into the caller's array rather than replacing the reference.
            Array.Copy(IdentiyMatrix, matrix, IdentiyMatrix.Length);
        }

        public void OnDrawFrame(IGL10 gl)
        {
            // Draws 4 vertices using the triangle fan mode, which covers the whole quad with two
            // triangles.
            GLES20.GlDrawArrays(GLES20.GlTriangleFan, 0, 4);
        }

        public void OnSurfaceChanged(IGL10 gl, int width, int height)
        {
            _viewPortWidth = width;
            _viewPortHeight = height;
            
            // The viewport covers the whole surface here until ScalePreviewWith4_3 narrows it.
            GLES20.GlViewport(0, 0, width, height);
        }

        public void OnSurfaceCreated(IGL10 gl, Javax.Microedition.Khronos.Egl.EGLConfig config)
        {
            InitCameraSurface();
        }

        private void InitCameraSurface()
        {
            // 使用 SurfaceTexture 作为纹理
            int[] textures = new int[1];
            // Allocates one texture name; the SurfaceTexture built on it receives the camera
            // frames.
            GLES20.GlGenTextures(1, textures, 0);
            SurfaceTexture surface = new SurfaceTexture(textures[0]);
            // 把 surface 传递给 camera
            SurfaceCreated?.Invoke(new Surface(surface));
        }

        /// <summary>
        /// Must be assigned before the GL thread calls OnSurfaceCreated. If it is null, the Surface
        /// is built but passed to no one.
        /// </summary>
        public Action<Surface> SurfaceCreated;
        
        public void OnSurfaceDestroyed()
        {
        }

        /// <summary>
        /// The image is closed here; with the KeepOnlyLatest strategy, ImageAnalysis will not
        /// deliver further frames until the previous one is closed.
        /// </summary>
        public void Analyze(IImageProxy image)
        {
            _imageWidth = image.Width;
            _imageHeight = image.Height;
            
            // Only the frame size is recorded here; this call does not queue any rescaling.
            CheckPrepared();
            image.Close();
        }

        private void ReCalculateScale()
        {
            // Returns early unless the camera, viewport width and height, and image width and
            // height are all known.
            if (!CheckPrepared())
            {
                return;
            }
            
            ResetMatrix(cameraTexMatrix);
            // QueueEvent runs the scaling on the GL thread, which owns the GL context that the
            // GlViewport call needs.
            _glSurfaceView.QueueEvent(new Java.Lang.Runnable(ScalePreviewWith4_3));
        }

        private void ScalePreviewWith4_3()
        {
            int viewPortWidth = _viewPortWidth;
            // Fixes the band at 4:3 of the surface width and centers it vertically. For example, a
            // 1080x1920 surface gives an 810-pixel band with yOffset (1920 - 810) / 2 = 555.
            float viewPportHeight = viewPortWidth * (3 / 4f);
            float yOffset = (_viewPortHeight - viewPportHeight) / 2;
            GLES20.GlViewport(0, (int) yOffset, viewPortWidth, (int) viewPportHeight);

            ResetMatrix(cameraTexMatrix);
            // Takes the sensor rotation for the current display rotation and rotates the matrix
            // about the z axis by that many degrees.
            int rotation = Camera.CameraInfo.GetSensorRotationDegrees((int)(_glSurfaceView.Display.Rotation));
            Matrix.RotateM(cameraTexMatrix, 0, rotation, 0.0f, 0.0f, 1.0f);

            // At 90 or 270 degrees the image axes swap, so a 1440x1080 frame is compared as
            // 1080x1440.
            int imageWidth = Is90Or270(rotation) ? _imageHeight : _imageWidth;
            int imageHeight = Is90Or270(rotation) ? _imageWidth : _imageHeight;

            // This is float division, so a 1080-wide view with a 1440-wide image gives 0.75.
            float widthRatio = (float) viewPortWidth / imageWidth;
            float heightRatio = viewPportHeight / imageHeight;

            float scale;
            // Takes the smaller ratio if either ratio exceeds 1, else the larger. A 1080x810 band
            // with a 1080x1440 image gives ratios 1.0 and 0.5625, so the larger, 1.0, is used. A
            // 720x960 image gives 1.5 and 0.84375, so the smaller, 0.84375, is used.
            if (widthRatio > 1 || heightRatio > 1)
            {
                scale = Math.Min(widthRatio, heightRatio);
            }
            else
            {
                scale = Math.Max(widthRatio, heightRatio);
            }

            // When the scale is exactly 1 the matrix keeps only the rotation.
            if (scale != 1)
            {
                Matrix.ScaleM(cameraTexMatrix, 0, scale, scale, 1.0f);
                Matrix.TranslateM(cameraTexMatrix, 0, scale / 2, scale / 2, 0.0f);
            }
        }

        private bool Is90Or270(float degress)
        {
            return degress == 90f || degress == 270f;
        }

        private bool CheckPrepared()
        {
            // All five conditions must hold before a rescale is queued.
            return Camera != null && _viewPortWidth > 0 && _viewPortHeight > 0 && _imageWidth > 0 && _imageHeight > 0;
        }
    }
}
