// Stand-in for Unity's built-in components and assets: only what the scripts call. Nothing is
// rendered or simulated; the renderer keeps its texture and box, the rigidbody its velocities.
namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void Rotate(Vector3 eulerAngles)
        {
            rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        /// <summary>
        /// The mesh's box in its own units, set by the host as the mesh would.
        /// </summary>
        public Bounds localBounds;

        /// <summary>
        /// The world box of localBounds, scaled and turned by the transform; only its size is read.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 size = localBounds.size;
                Vector3 scale = transform.localScale;
                Vector3 sideX = transform.rotation * new Vector3(size.x * scale.x, 0, 0);
                Vector3 sideY = transform.rotation * new Vector3(0, size.y * scale.y, 0);
                Vector3 sideZ = transform.rotation * new Vector3(0, 0, size.z * scale.z);
                return new Bounds(transform.position, new Vector3(
                    System.Math.Abs(sideX.x) + System.Math.Abs(sideY.x) + System.Math.Abs(sideZ.x),
                    System.Math.Abs(sideX.y) + System.Math.Abs(sideY.y) + System.Math.Abs(sideZ.y),
                    System.Math.Abs(sideX.z) + System.Math.Abs(sideY.z) + System.Math.Abs(sideZ.z)));
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class BoxCollider : Component
    {
        public bool enabled = true;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;

        public bool Play()
        {
            return clip != null;
        }
    }

    public class AnimationClip : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Takes the size from a PNG's header; the pixels are not kept, since nothing draws them.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            if (data.Length < 24)
            {
                return false;
            }
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }
}
