/*
 * Builds a linked OpenGL shader program from vertex, fragment and optional geometry source.
 * CreateProgram compiles each stage through CompileShader, drops and deletes any stage whose
 * compile status is zero, attaches the rest, binds the requested attribute locations, and links.
 * It then detaches and deletes the shader objects so only the program object remains. Problems are
 * only written to the console, and the program id is returned whether or not linking succeeded.
 */
using OpenTK.Graphics.OpenGL;


namespace EVRALIX
{
    /// <summary>
    /// Задача: 
    /// Методами класса просто загружается код шейдера в программу
    /// </summary>
    public class Shader
    {
        
        /// <summary>
        /// Создание шейдерной программы из кода вершинного, пиксельного и geometry шейдеров
        /// </summary>
        /// <param name="vertexShaderCode">Вершинный шейдер</param>
        /// <param name="fragmentShaderCode">Пиксельный шейдер</param>
        /// <param name="geometryShaderCode">Геометрический шейдер</param>
        /// <param name="attr">Атрибуты, входные данные</param>
        /// <returns> ID шейдерной  программы </returns>
        public static int CreateProgram(string vertexShaderCode,string fragmentShaderCode,
            string geometryShaderCode, System.Collections.Generic.Dictionary<int,string> attr =null)
        {
            int program = GL.CreateProgram();
            var CompiledShaders = new System.Collections.Generic.List<int>();

            CompiledShaders.Add(CompileShader(ShaderType.VertexShader, vertexShaderCode)) ;
            CompiledShaders.Add(CompileShader(ShaderType.FragmentShader, fragmentShaderCode));
            // The geometry stage is compiled only when its source is neither null nor empty;
            // otherwise the program has just the vertex and fragment stages.
            if (!string.IsNullOrEmpty(geometryShaderCode))
            {
                CompiledShaders.Add(CompileShader(ShaderType.GeometryShader, geometryShaderCode));
            }

            //провека компиляции shaders
            foreach(int shader in CompiledShaders.ToArray())
            {
                // The loop walks a copy made by ToArray, so removing a failed shader from the list
                // does not break the enumeration.
                int code;
                GL.GetShader(shader, ShaderParameter.CompileStatus, out code);
                if(code==0)
                {
                    int length;
                    string info;

                    GL.GetShader(shader, ShaderParameter.InfoLogLength, out length);
                    info = GL.GetShaderInfoLog(shader);

                    if(!string.IsNullOrWhiteSpace(info))
                    {
                        System.Console.WriteLine("ERROR:shader compilation\n" + info);
                    }
                    // A shader that failed to compile is deleted and removed here, so it is never
                    // attached and the link goes ahead with the remaining stages.
                    GL.DeleteShader(shader);
                    CompiledShaders.Remove(shader);
                }
            }
            // связывание кода для шейдерной программы
            foreach (var shader in CompiledShaders)
            {
                GL.AttachShader(program, shader);
            }
            //устанавливаем атрибуты
            if (attr!=null)
            {
                // Bound locations only take effect at the next link, so this must come before
                // LinkProgram. For example, the entry {0, "position"} places the attribute
                // "position" at location 0.
                foreach (var item in attr)
                {
                    GL.BindAttribLocation(program, item.Key, item.Value);
                }
            }
            // компоновка программы 
            GL.LinkProgram(program);
            // The link status itself is not queried; any non-blank log text, warnings included, is
            // printed under the error heading.
            string linkInfo = GL.GetProgramInfoLog(program);
            if (!string.IsNullOrWhiteSpace(linkInfo))
            {
                System.Console.WriteLine("ERROR: shader linking\n" + linkInfo);
            }
            // удаление временных кодов
            foreach (var shader in CompiledShaders)
            {
                // The linked program keeps its own executable code, so detaching and deleting the
                // shader objects here does not affect the returned program.
                GL.DetachShader(program, shader);
                GL.DeleteShader(shader);
            }


            return program;
        }
        /// <summary>
        /// Компиляция шейдера
        /// </summary>
        /// <param name="type">тип шейдера</param>
        /// <param name="src">код</param>
        /// <returns>ID шейдера</returns>
        public static int CompileShader(ShaderType type,string src)
        {
            // The id is returned whatever the compile outcome, and the caller checks
            // CompileStatus. Any non-blank log is printed, so warnings show up here too.
            var shader = OpenTK.Graphics.OpenGL.GL.CreateShader(type);
            OpenTK.Graphics.OpenGL.GL.ShaderSource(shader, src);
            OpenTK.Graphics.OpenGL.GL.CompileShader(shader);

            // информация о ходе компиляции
            string info = OpenTK.Graphics.OpenGL.GL.GetShaderInfoLog(shader);
            if (!string.IsNullOrWhiteSpace(info))
            {
                System.Console.WriteLine(string.Format("COMPILE ERROR :{0}\n{1}", type, info));
            }
            return shader;
        }

    }
}
