/*
 * Connects ImGui to OpenGL for one window. Keyboard events update ImGui's input state. After each
 * UI frame, the generated draw lists are copied into CPU byte arrays and uploaded to one vertex
 * buffer and one index buffer. They are then drawn with a shader, a vertex array and per-command
 * scissor rectangles. Callers open a frame with newFrame and finish it with render, which ends the
 * ImGui frame and then calls updateBuffers before renderImGui, because drawing reads the buffers
 * that the upload fills.
 */
using OpenTK.Graphics.OpenGL;
using OpenTK;
using OpenTK.Input;
using System;
using System.Diagnostics;
using ImGuiNET;

namespace DISSpy
{
    public partial class ImGuiController
    {
        public ImGuiController(OpenTK.GameWindow win)
        {
            myWin = win;
            myTimer = new Stopwatch();
            myTimer.Start();
        }

        /// <summary>
        /// Marks the key as held in ImGui's KeysDown array, indexed by the OpenTK Key value; key up
        /// clears the same slot.
        /// </summary>
        private void OnKeyDown(object sender, KeyboardKeyEventArgs e)
        {
            ImGui.GetIO().KeysDown[(int)e.Key] = true;
            UpdateModifiers(e);
        }

        private void OnKeyUp(object sender, KeyboardKeyEventArgs e)
        {
            ImGui.GetIO().KeysDown[(int)e.Key] = false;
            UpdateModifiers(e);
        }

        /// <summary>
        /// Typed characters go through AddInputCharacter, separately from key state, so they reach
        /// ImGui text fields.
        /// </summary>
        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            ImGui.GetIO().AddInputCharacter(e.KeyChar);
        }

        /// <summary>
        /// Call this at the beginning of every frame, before using any UI methods!
        /// </summary>
        public void newFrame()
        {
            ImGui.NewFrame();
        }

        /// <summary>
        /// EndFrame closes the frame opened by newFrame, and Render finalises the draw data that
        /// GetDrawData returns.
        /// </summary>
        public void render()
        {
            ImGui.EndFrame();
            ImGui.Render();

            ImDrawDataPtr data = ImGui.GetDrawData();
            updateBuffers(data);
            renderImGui(data);
        }

        public void shutdown()
        {
            ImGui.DestroyContext();
        }

        /// <summary>
        /// Copies every command list back to back into vertexData and indexData, so list n's
        /// vertices follow all vertices of lists 0 to n-1, then uploads both arrays to the GPU
        /// buffers.
        /// </summary>
        private unsafe void updateBuffers(ImDrawDataPtr draw_data)
        {
            // An empty frame uploads nothing and leaves the previous buffer contents in place.
            if (draw_data.TotalVtxCount == 0)
            {
                return;
            }

            // Resize buffers if needed
            if (draw_data.TotalVtxCount > vertexBufferSize)
            {
                // Grows to 1.5 times the needed count so it does not reallocate every frame; for
                // example, 1000 vertices reserve 1500, which is 30000 bytes at 20 bytes each.
                vertexBufferSize = (int)(draw_data.TotalVtxCount * 1.5f);
                vertexData = new byte[vertexBufferSize * theVertexSize];
            }

            if (draw_data.TotalIdxCount > indexBufferSize)
            {
                // Indices are 16-bit, 2 bytes each; for example, 400 indices reserve 600 slots,
                // which is 1200 bytes.
                indexBufferSize = (int)(draw_data.TotalIdxCount * 1.5f);
                indexData = new byte[indexBufferSize * sizeof(ushort)];
            }

            // Upload vertex/index data into a single contiguous GPU buffer
            int vtx_dst = 0;
            int idx_dst = 0;
            // vtx_dst and idx_dst count elements, not bytes; they are scaled by the element size
            // only when taking addresses.
            for (int n = 0; n < draw_data.CmdListsCount; n++)
            {
                ImDrawListPtr cmd_list = draw_data.CmdListsRange[n];

                // fixed pins the managed arrays so their addresses stay valid during the raw
                // copies.
                fixed (void* vtxPointer = &vertexData[vtx_dst * theVertexSize])
                fixed (void* idxPointer = &indexData[idx_dst * sizeof(ushort)])
                {
                    Util.Util.memcpy((IntPtr)vtxPointer, cmd_list.VtxBuffer.Data, cmd_list.VtxBuffer.Size * theVertexSize);
                    Util.Util.memcpy((IntPtr)idxPointer, cmd_list.IdxBuffer.Data, cmd_list.IdxBuffer.Size * sizeof(ushort));

                    vtx_dst += cmd_list.VtxBuffer.Size;
                    idx_dst += cmd_list.IdxBuffer.Size;
                }
            }

            // Only the bytes filled this frame are uploaded, not the whole reserved array.
            myVbo.setData(vertexData, 0, draw_data.TotalVtxCount * theVertexSize);
            myIbo.setData(indexData, 0, draw_data.TotalIdxCount * sizeof(ushort));
        }

        /// <summary>
        /// Sets blend and scissor state and an orthographic projection over the display rectangle,
        /// then issues one indexed draw per command at its offset in the shared buffers.
        /// </summary>
        private void renderImGui(ImDrawDataPtr draw_data)
        {
            ImGuiIOPtr io = ImGui.GetIO();
            // The framebuffer size is the display size times the framebuffer scale; a size of
            // zero, as when minimised, draws nothing.
            int fb_width = (int)(draw_data.DisplaySize.X * io.DisplayFramebufferScale.X);
            int fb_height = (int)(draw_data.DisplaySize.Y * io.DisplayFramebufferScale.Y);
            if (fb_width <= 0 || fb_height <= 0)
                return;

            // Converts the clip rectangles to framebuffer pixels so they match the viewport set
            // below.
            draw_data.ScaleClipRects(io.DisplayFramebufferScale);

            // Setup render state: alpha-blending enabled, no face culling, no depth testing, scissor enabled
            GL.Enable(EnableCap.Blend);
            GL.BlendEquation(BlendEquationMode.FuncAdd);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            GL.Disable(EnableCap.CullFace);
            GL.Disable(EnableCap.DepthTest);
            GL.Enable(EnableCap.ScissorTest);

            GL.Viewport(0, 0, fb_width, fb_height);
            // Bottom and top are passed in swapped order so ImGui's y-down coordinates map onto
            // OpenGL's y-up clip space; with DisplayPos (0,0) and size 1280x720, y=0 lands on the
            // top edge.
            Matrix4 mvp = Matrix4.CreateOrthographicOffCenter(
                draw_data.DisplayPos.X,
                draw_data.DisplayPos.X + draw_data.DisplaySize.X,
                draw_data.DisplayPos.Y + draw_data.DisplaySize.Y,
                draw_data.DisplayPos.Y,
                0,
                100.0f);

            myShader.bind();
            // Location 0 receives the projection matrix, and the int uniform at location 20
            // receives 0, the texture unit made active below.
            myShader.setUniform(new Graphics.UniformData(0, Graphics.Uniform.UniformType.Mat4, mvp));
            myShader.setUniform(new Graphics.UniformData(20, Graphics.Uniform.UniformType.Int, 0));
            myVao.bind();
            
            // Binds the vertex buffer to binding point 0 of the bound vertex array, with a stride
            // of theVertexSize bytes.
            GL.BindVertexBuffer(0, myVbo.id, IntPtr.Zero, theVertexSize);
            GL.BindBuffer(BufferTarget.ElementArrayBuffer, myIbo.id);
            GL.ActiveTexture(TextureUnit.Texture0);

            // Render command lists
            int voffset = 0;
            int ioffset = 0;
            // Remembers the bound texture so that consecutive commands using the same texture skip
            // rebinding.
            IntPtr last_tex_id = IntPtr.Zero;

            for (int n = 0; n < draw_data.CmdListsCount; n++)
            {
                ImDrawListPtr cmd_list = draw_data.CmdListsRange[n];

                for (int cmd_i = 0; cmd_i < cmd_list.CmdBuffer.Size; cmd_i++)
                {
                    ImDrawCmdPtr cmdPtr = cmd_list.CmdBuffer[cmd_i];

                    if (cmdPtr.UserCallback != IntPtr.Zero)
                    {
                        // Commands that carry a user callback are not drawn; any such command
                        // stops rendering with an exception.
                        throw new Exception("User Draw Not Handled");
                    }
                    else
                    {
                        if (cmdPtr.TextureId != last_tex_id)
                        {
                            GL.BindTexture(TextureTarget.Texture2D, (int)cmdPtr.TextureId);
                            last_tex_id = cmdPtr.TextureId;
                        }

                        System.Numerics.Vector2 displayPos = draw_data.DisplayPos;
                        // Makes the clip rectangle relative to the display origin; X,Y is its
                        // top-left corner and Z,W its bottom-right.
                        Vector4 clip = new Vector4(cmdPtr.ClipRect.X - displayPos.X, cmdPtr.ClipRect.Y - displayPos.Y, cmdPtr.ClipRect.Z - displayPos.X, cmdPtr.ClipRect.W - displayPos.Y);
                        // Skips commands whose clip rectangle lies entirely outside the
                        // framebuffer; their offsets still advance below.
                        if (clip.X < fb_width && clip.Y < fb_height && clip.Z >= 0.0f && clip.W >= 0.0f)
                        {
                            // The OpenGL scissor origin is the bottom-left corner, so y is
                            // fb_height minus the bottom edge; clip (10,20)-(110,70) in a 720-high
                            // buffer gives Scissor(10, 650, 100, 50).
                            GL.Scissor((int)clip.X, (int)(fb_height - clip.W), (int)(clip.Z - clip.X), (int)(clip.W - clip.Y));
                            // ioffset is a byte offset into the index buffer and voffset is this
                            // list's base vertex, so each list's own 16-bit indices address the
                            // combined vertex buffer.
                            GL.DrawElementsBaseVertex(PrimitiveType.Triangles, (int)cmdPtr.ElemCount, DrawElementsType.UnsignedShort, (IntPtr)(ioffset), voffset);
                        }
                    }

                    // Advances by the command's index count in bytes, whether or not the command
                    // was drawn.
                    ioffset += (int)cmdPtr.ElemCount * sizeof(ushort);
                }

                // Moves the base vertex past this list's vertices before the next list is drawn.
                voffset += cmd_list.VtxBuffer.Size;
            }

            // Resets the scissor to the whole window for any drawing that follows.
            GL.Scissor(0, 0, myWin.Width, myWin.Height);
        }

        public static void darkStyle()
        {
            ImGui.StyleColorsDark();
        }

        /// <summary>
        /// Byte size of one ImGui vertex: a two-float position, a two-float texture coordinate and
        /// a 4-byte packed color, 8+8+4.
        /// </summary>
        private const int theVertexSize = 20;

        private OpenTK.GameWindow myWin;
        private float myLastWheelPos;
        private Stopwatch myTimer;
        private Graphics.IndexBufferObject myIbo;
        private Graphics.VertexBufferObject myVbo;
        private Graphics.VertexArrayObject myVao;
        private Graphics.ShaderProgram myShader;
        private Graphics.Texture myFont;

        /// <summary>
        /// CPU staging arrays; vertexBufferSize and indexBufferSize hold their capacities in
        /// elements, not bytes.
        /// </summary>
        private byte[] vertexData;
        private int vertexBufferSize;

        private byte[] indexData;
        private int indexBufferSize;
    }
}
