// Stand-in for the Unity engine: a rectangle from its lower-left corner.
namespace UnityEngine
{
    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public Vector2 size => new Vector2(width, height);

        public Vector2 center => new Vector2(x + width / 2, y + height / 2);

        /// <summary>
        /// Points on the far edges count as inside here; Unity's Contains leaves them out.
        /// </summary>
        public bool Contains(Vector2 point) => point.x >= x && point.x <= x + width && point.y >= y && point.y <= y + height;
    }
}
