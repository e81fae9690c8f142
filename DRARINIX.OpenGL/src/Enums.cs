/*
 * Gives GL_Enum's values names grouped by the parameter a GL call takes them as, so a caller
 * writes a name such as Enums.LightName.Light0. Every member is a const copied from GL_Enum, so
 * its value is compiled into each caller, and a change to GL_Enum reaches a caller only once that
 * caller is rebuilt.
 */
namespace DRARINIX.OpenGL
{
    /// <summary>GL constants grouped by the parameter they are passed as.</summary>
    public static class Enums
    {
        public static class ArgumentFunction
        {
            public const int Greater = GL_Enum.GL_GREATER;
        }

        public static class ClearBufferMask
        {
            /// <summary>
            /// These are bit flags in GL, so ColorBufferBit | DepthBufferBit clears both buffers in
            /// one call.
            /// </summary>
            public const int ColorBufferBit = GL_Enum.GL_COLOR_BUFFER_BIT;
            public const int DepthBufferBit = GL_Enum.GL_DEPTH_BUFFER_BIT;
        }

        public static class ColorMaterialParameter
        {
            public const int AmbientAndDiffuse = GL_Enum.GL_AMBIENT_AND_DIFFUSE;
        }

        public static class EnableCap
        {
            public const int DepthTest = GL_Enum.GL_DEPTH_TEST;
            public const int Lighting = GL_Enum.GL_LIGHTING;
            public const int Polygonoffsetfill = GL_Enum.GL_POLYGON_OFFSET_FILL;
        }

        public static class LightModelPName
        {
            public const int LightModelAmbient = GL_Enum.GL_LIGHT_MODEL_AMBIENT;
        }

        public static class LightName
        {
            /// <summary>
            /// GL numbers its lights in order from GL_LIGHT0, and only the first three are named
            /// here.
            /// </summary>
            public const int Light0 = GL_Enum.GL_LIGHT0;
            public const int Light1 = GL_Enum.GL_LIGHT1;
            public const int Light2 = GL_Enum.GL_LIGHT2;
        }

        public static class LightParameter
        {
            /// <summary>
            /// Ambient and Specular hold the same values as MaterialParameter's; the two groups
            /// differ only in the call that takes them.
            /// </summary>
            public const int Ambient = GL_Enum.GL_AMBIENT;
            public const int Diffuse = GL_Enum.GL_DIFFUSE;
            public const int Specular = GL_Enum.GL_SPECULAR;
            public const int Position = GL_Enum.GL_POSITION;
        }

        public static class MaterialFace
        {
            public const int Front = GL_Enum.GL_FRONT;
        }

        public static class MaterialParameter
        {
            public const int Ambient = GL_Enum.GL_AMBIENT;
            public const int Specular = GL_Enum.GL_SPECULAR;
            public const int Shininess = GL_Enum.GL_SHININESS;
        }

        public static class ShadingModel
        {
            public const int Smooth = GL_Enum.GL_SMOOTH;
        }
    }
}
