/*
 * Declares data holders for shaders: a binding data type enum, and two structs recording the id,
 * name, size and OpenGL type of an active uniform or attribute.
 */
using ImGuiNET;
using OpenTK.Graphics.OpenGL;
using System;
using Util;

namespace Graphics
{
    public enum BindingDataType
    {
        Float, Integer, Double
    }
    public struct UniformInfo
    {
        public int id;
        public string name;
        public int size;
        public ActiveUniformType type;
    }
    public struct AttributeInfo
    {
        public int id;
        public string name;
        public int size;
        public ActiveAttribType type;
    }
}
