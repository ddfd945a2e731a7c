/*
 * Hosts the main OpenTK window, which owns the DISSpy instance and the ImGui controller and drives
 * both from the frame loop. The window defaults to 1280x720 and uses an OpenGL 3.3 debug context.
 * Each rendered frame clears the screen, opens an ImGui frame, lets the spy tick with the frame's
 * elapsed time, runs the optional UI callback, then renders the ImGui draw data and swaps buffers.
 */
using System;
using System.Drawing;
using OpenTK;
using OpenTK.Audio.OpenAL;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;

namespace DISSpy
{
    public class DISSpyApp : GameWindow
    {
        public static int theWidth = 1280;
        public static int theHeight = 720;
        public static int theSpecifiedPort = 3000;
        public static string theSpecifiedAdapter = "";

        /// <summary>
        /// GraphicsMode(32, 24, 0, 0) asks for 32-bit color and a 24-bit depth buffer, with no
        /// stencil and no multisampling.
        /// </summary>
        public DISSpyApp() : base(theWidth, theHeight, new GraphicsMode(32, 24, 0, 0), "DIS Spy",
            GameWindowFlags.Default, DisplayDevice.Default, 3, 3, GraphicsContextFlags.Debug)
        {
            VSync = VSyncMode.Off;
            Location = new Point(0, 0);
            Icon = new Icon(Util.Embedded.getStream("DISSpy.images.vrlinkIcon.ico"));

            // The constructor reads theSpecifiedPort and theSpecifiedAdapter here, so they must be
            // set before the window is created, as Program does.
            mySpy = new DISSpy(this, theSpecifiedPort, theSpecifiedAdapter);
            myUiCtrl = new ImGuiController(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            string version = GL.GetString(StringName.Version);
            // Takes single characters at offsets 0 and 2 of the version string, so a string
            // starting "4.6" gives major 4 and minor 6.
            int major = Convert.ToInt32(version[0].ToString());
            int minor = Convert.ToInt32(version[2].ToString());

            // Requests an exit when the reported version is below 3.3, for example 3.2 or 2.1.
            if (major < 3 || (major == 3 && minor < 3))
            {
                Exit();
            }

            Console.WriteLine("Found OpenGL Version: {0}.{1}", major, minor);

            GL.ClearColor(0.2f, 0.2f, 0.2f, 1.0f);
            GL.ClearDepth(1.0f);

            // ImGui setup runs here, after the GL context exists, rather than in the constructor.
            myUiCtrl.initialize();
            ImGuiController.darkStyle();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // The spy shuts down before ImGui, whose shutdown destroys the ImGui context.
            mySpy.shutdown();
            myUiCtrl.shutdown();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps the UI display size in step with the window size.
            myUiCtrl.resize(this.Width, this.Height);
        }

        protected override void OnRenderFrame(FrameEventArgs e)
        {
            base.OnRenderFrame(e);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            // Everything between newFrame and render belongs to one ImGui frame, and updateIO
            // comes first so that frame sees current input.
            myUiCtrl.updateIO();
            myUiCtrl.newFrame();

            // e.Time is the time in seconds since the previous frame, as OpenTK supplies it.
            mySpy.tick(e.Time);

            if (onUi != null)
            {
                onUi();
            }

            myUiCtrl.render();

            SwapBuffers();

        }

        public delegate void UIFunc();

        private DISSpy mySpy;
        private ImGuiController myUiCtrl;
        private UIFunc onUi;
    }
}
