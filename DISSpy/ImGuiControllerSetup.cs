/*
 * Sets up ImGui for an OpenTK window and feeds it input. initialize creates the context, key map,
 * font texture, shader, buffers and vertex layout, and subscribes the key handlers. updateIO
 * copies the window size, frame time and mouse state into ImGui on each frame. initialize must run
 * once, with the window's GL context current, before updateIO.
 */
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;
using System;
using System.Numerics;
using ImGuiNET;

namespace DISSpy
{
    /// <summary>
    /// Setup and input half of the ImGui renderer: context, font texture, shader, buffers, keys and mouse
    /// </summary>
    public partial class ImGuiController
    {
        public void initialize()
        {
            ImGui.CreateContext();
            ImGuiIOPtr io = ImGui.GetIO();
            // Tells ImGui the renderer honors each draw command's vertex offset, so large meshes
            // can still use 16-bit indices.
            io.BackendFlags |= ImGuiBackendFlags.RendererHasVtxOffset;

            // ImGui looks up each listed key in io.KeysDown at the OpenTK Key number given here.
            io.KeyMap[(int)ImGuiKey.Tab] = (int)Key.Tab;
            io.KeyMap[(int)ImGuiKey.LeftArrow] = (int)Key.Left;
            io.KeyMap[(int)ImGuiKey.RightArrow] = (int)Key.Right;
            io.KeyMap[(int)ImGuiKey.UpArrow] = (int)Key.Up;
            io.KeyMap[(int)ImGuiKey.DownArrow] = (int)Key.Down;
            io.KeyMap[(int)ImGuiKey.PageUp] = (int)Key.PageUp;
            io.KeyMap[(int)ImGuiKey.PageDown] = (int)Key.PageDown;
            io.KeyMap[(int)ImGuiKey.Home] = (int)Key.Home;
            io.KeyMap[(int)ImGuiKey.End] = (int)Key.End;
            io.KeyMap[(int)ImGuiKey.Insert] = (int)Key.Insert;
            io.KeyMap[(int)ImGuiKey.Delete] = (int)Key.Delete;
            io.KeyMap[(int)ImGuiKey.Backspace] = (int)Key.BackSpace;
            io.KeyMap[(int)ImGuiKey.Space] = (int)Key.Space;
            io.KeyMap[(int)ImGuiKey.Enter] = (int)Key.Enter;
            io.KeyMap[(int)ImGuiKey.Escape] = (int)Key.Escape;
            io.KeyMap[(int)ImGuiKey.A] = (int)Key.A;
            io.KeyMap[(int)ImGuiKey.C] = (int)Key.C;
            io.KeyMap[(int)ImGuiKey.V] = (int)Key.V;
            io.KeyMap[(int)ImGuiKey.X] = (int)Key.X;
            io.KeyMap[(int)ImGuiKey.Y] = (int)Key.Y;
            io.KeyMap[(int)ImGuiKey.Z] = (int)Key.Z;

            io.Fonts.AddFontDefault();
            // The font atlas is built here as RGBA, 4 bytes per pixel, then uploaded as a GL
            // texture.
            io.Fonts.GetTexDataAsRGBA32(out IntPtr pixels, out int width, out int height, out int bytesPerPixel);
            myFont = new Graphics.Texture(width, height, pixels);
            // The GL texture id becomes ImGui's texture id, so the draw commands for text carry
            // it.
            io.Fonts.SetTexID((IntPtr)myFont.id);
            // The CPU copy of the atlas is freed once the texture holds it.
            io.Fonts.ClearTexData();

            myShader = new Graphics.ShaderProgram(theVertexShader, theFragmentShader);
            myVbo = new Graphics.VertexBufferObject();
            myIbo = new Graphics.IndexBufferObject();
            myVao = new Graphics.VertexArrayObject();
            // The attribute setup below is recorded in this vertex array, so the array must be
            // bound first.
            myVao.bind();
            // ImDrawVert on binding point 0: vec2 position, vec2 uv, RGBA8 color
            GL.EnableVertexAttribArray(0);
            // uv starts at byte 8, after two 4-byte floats, and color starts at byte 16. The color
            // is normalized, so 255 reaches the shader as 1.0. Attributes 0, 1 and 2 are the
            // vertex shader's input locations.
            GL.VertexAttribFormat(0, 2, VertexAttribType.Float, false, 0);
            GL.VertexAttribBinding(0, 0);
            GL.EnableVertexAttribArray(1);
            GL.VertexAttribFormat(1, 2, VertexAttribType.Float, false, 8);
            GL.VertexAttribBinding(1, 0);
            GL.EnableVertexAttribArray(2);
            GL.VertexAttribFormat(2, 4, VertexAttribType.UnsignedByte, true, 16);
            GL.VertexAttribBinding(2, 0);

            myWin.KeyDown += OnKeyDown;
            myWin.KeyUp += OnKeyUp;
            myWin.KeyPress += OnKeyPress;

            // Sets the display size now that the context exists.
            resize(myWin.Width, myWin.Height);
        }

        /// <summary>
        /// Hands the window size, frame time and mouse to ImGui; call every frame before newFrame
        /// </summary>
        public void updateIO()
        {
            ImGuiIOPtr io = ImGui.GetIO();
            io.DisplaySize = new Vector2(myWin.Width, myWin.Height);
            io.DisplayFramebufferScale = Vector2.One;
            // ImGui needs a positive frame time, so an elapsed time of zero becomes 1e-5 seconds.
            io.DeltaTime = Math.Max((float)myTimer.Elapsed.TotalSeconds, 1e-5f);
            myTimer.Restart();

            MouseState mouse = Mouse.GetCursorState();
            // The cursor state is in screen coordinates; PointToClient turns it into window
            // coordinates for ImGui.
            System.Drawing.Point p = myWin.PointToClient(new System.Drawing.Point(mouse.X, mouse.Y));
            io.MousePos = new Vector2(p.X, p.Y);
            io.MouseDown[0] = mouse.LeftButton == ButtonState.Pressed;
            io.MouseDown[1] = mouse.RightButton == ButtonState.Pressed;
            io.MouseDown[2] = mouse.MiddleButton == ButtonState.Pressed;
            // WheelPrecise is cumulative, so the change since the last frame is this frame's
            // scroll.
            io.MouseWheel = mouse.WheelPrecise - myLastWheelPos;
            myLastWheelPos = mouse.WheelPrecise;
        }

        public void resize(int width, int height)
        {
            // resize can be called before initialize creates the context, and then does nothing.
            if (ImGui.GetCurrentContext() != IntPtr.Zero)
            {
                ImGui.GetIO().DisplaySize = new Vector2(width, height);
            }
        }

        private void UpdateModifiers(KeyboardKeyEventArgs e)
        {
            ImGuiIOPtr io = ImGui.GetIO();
            io.KeyCtrl = e.Control;
            io.KeyShift = e.Shift;
            io.KeyAlt = e.Alt;
        }

        /// <summary>
        /// The explicit uniform location extension lets this GLSL 330 source pin projection to
        /// location 0, which is where a UniformData for it must point.
        /// </summary>
        private const string theVertexShader = @"#version 330
#extension GL_ARB_explicit_uniform_location : require
layout(location = 0) uniform mat4 projection;
layout(location = 0) in vec2 inPosition;
layout(location = 1) in vec2 inTexCoord;
layout(location = 2) in vec4 inColor;
out vec4 color;
out vec2 texCoord;
void main()
{
    gl_Position = projection * vec4(inPosition, 0, 1);
    color = inColor;
    texCoord = inTexCoord;
}";

        /// <summary>
        /// The sampler is pinned to location 20; each pixel is the vertex color times the texture
        /// sample.
        /// </summary>
        private const string theFragmentShader = @"#version 330
#extension GL_ARB_explicit_uniform_location : require
layout(location = 20) uniform sampler2D fontTexture;
in vec4 color;
in vec2 texCoord;
out vec4 outputColor;
void main()
{
    outputColor = color * texture(fontTexture, texCoord);
}";
    }
}
