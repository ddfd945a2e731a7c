/*
 * Thin OpenGL wrappers, several of which the ImGui setup uses: a shader program built from vertex
 * and fragment source, uniform values tagged with their type, buffers whose content is replaced as
 * a whole, a vertex array and an RGBA texture. Each constructor creates its GL object, so a GL
 * context must be current, and each wrapper keeps only the GL id.
 */
using System;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace Graphics
{
    public class Uniform
    {
        /// <summary>
        /// The kinds of value setUniform can upload.
        /// </summary>
        public enum UniformType
        {
            Int, Mat4
        }
    }

    /// <summary>
    /// A value for the uniform at a location of a shader program
    /// </summary>
    public class UniformData
    {
        /// <summary>
        /// value is boxed: it must hold an int for Int and a Matrix4 for Mat4, or the cast in
        /// setUniform throws.
        /// </summary>
        public UniformData(int location, Uniform.UniformType type, object value)
        {
            this.location = location;
            this.type = type;
            this.value = value;
        }

        public int location;
        public Uniform.UniformType type;
        public object value;
    }

    public class ShaderProgram
    {
        public ShaderProgram(string vertexSource, string fragmentSource)
        {
            id = GL.CreateProgram();
            int vs = compile(ShaderType.VertexShader, vertexSource);
            int fs = compile(ShaderType.FragmentShader, fragmentSource);
            GL.AttachShader(id, vs);
            GL.AttachShader(id, fs);
            GL.LinkProgram(id);
            GL.GetProgram(id, GetProgramParameterName.LinkStatus, out int linked);
            // A failed link throws, with GL's info log in the message.
            if (linked == 0)
                throw new Exception("Shader program link failed: " + GL.GetProgramInfoLog(id));
            // Once linked, the program keeps the compiled code, so the shader objects can be
            // detached and deleted.
            GL.DetachShader(id, vs);
            GL.DetachShader(id, fs);
            GL.DeleteShader(vs);
            GL.DeleteShader(fs);
        }

        public int id { get; }

        public void bind()
        {
            GL.UseProgram(id);
        }

        /// <summary>
        /// GL applies a uniform to the program currently in use, so bind must be called first.
        /// </summary>
        public void setUniform(UniformData u)
        {
            switch (u.type)
            {
                case Uniform.UniformType.Int:
                    GL.Uniform1(u.location, (int)u.value);
                    break;
                case Uniform.UniformType.Mat4:
                    Matrix4 m = (Matrix4)u.value;
                    GL.UniformMatrix4(u.location, false, ref m);
                    break;
            }
        }

        private static int compile(ShaderType type, string source)
        {
            int shader = GL.CreateShader(type);
            GL.ShaderSource(shader, source);
            GL.CompileShader(shader);
            GL.GetShader(shader, ShaderParameter.CompileStatus, out int compiled);
            // A compile error throws with the shader type and GL's info log.
            if (compiled == 0)
                throw new Exception(type + " compile failed: " + GL.GetShaderInfoLog(shader));
            return shader;
        }
    }

    /// <summary>
    /// A GL buffer whose whole content is replaced by setData
    /// </summary>
    public class BufferObject
    {
        /// <summary>
        /// Protected, so only the vertex and index subclasses choose a target.
        /// </summary>
        protected BufferObject(BufferTarget target)
        {
            myTarget = target;
            id = GL.GenBuffer();
        }

        public int id { get; }

        public void setData(byte[] data, int offset, int byteCount)
        {
            GL.BindBuffer(myTarget, id);
            // BufferData with a null pointer first allocates fresh storage of byteCount bytes;
            // BufferSubData then copies byteCount bytes starting at data[offset]. The buffer stays
            // bound to its target afterwards.
            GL.BufferData(myTarget, (IntPtr)byteCount, IntPtr.Zero, BufferUsageHint.StreamDraw);
            GL.BufferSubData(myTarget, IntPtr.Zero, (IntPtr)byteCount, ref data[offset]);
        }

        private BufferTarget myTarget;
    }

    public class VertexBufferObject : BufferObject
    {
        public VertexBufferObject() : base(BufferTarget.ArrayBuffer)
        { }
    }

    public class IndexBufferObject : BufferObject
    {
        public IndexBufferObject() : base(BufferTarget.ElementArrayBuffer)
        { }
    }

    public class VertexArrayObject
    {
        public VertexArrayObject()
        {
            id = GL.GenVertexArray();
        }

        public int id { get; }

        public void bind()
        {
            GL.BindVertexArray(id);
        }
    }

    /// <summary>
    /// A 2D RGBA8 texture
    /// </summary>
    public class Texture
    {
        public Texture(int width, int height, IntPtr rgba)
        {
            id = GL.GenTexture();
            GL.BindTexture(TextureTarget.Texture2D, id);
            // Linear filtering without mipmaps; because only level 0 is uploaded, the min filter
            // must not need mipmaps.
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
            // rgba must point to width*height*4 bytes.
            GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba8, width, height, 0, PixelFormat.Rgba, PixelType.UnsignedByte, rgba);
        }

        public int id { get; }
    }
}
