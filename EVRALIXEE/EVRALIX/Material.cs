using OpenTK.Graphics.OpenGL;
using System;
using System.Windows.Forms.Design;

namespace EVRALIX
{
    /// <summary>
    /// Настройки материала объекта отображения
    ///  цвет, зеркальность, блеск ...
    /// </summary>
    public class Material
    {
        /// <summary>
        /// Интенсивность цвета угловых бликов
        /// </summary>
        protected float[] m_specular = { 0.0f, 0.0f, 0.0f, 1.0f };
        /// <summary>
        /// Интенсивность цвета фонового затенения
        /// </summary>
        protected float[] m_ambient = { 0.2f, 0.2f, 0.2f, 1.0f };

        /// <summary>
        /// Интенсивность цвета рассеяного отражения
        /// </summary>
        protected float[] m_diffuse = { 0.8f, 0.8f, 0.8f, 1.0f };

        ///<summary>
        /// Плотность зеркальных бликов
        /// </summary>
        protected int m_shinines = 50;
        /// <summary>
        ///  Интенсивность цвета излучения
        /// </summary>
        protected float[] m_emission = { 0.0f, 0.0f, 0.0f, 1.0f };

        /// <summary>
        /// Признак изменения параметра материала
        /// </summary>
        protected bool m_modified = false;

        /// <summary>
        /// Признак применения материала
        /// </summary>
        protected bool m_material_on = true;

        /// <summary>
        /// Плотность зеркальных бликов
        /// </summary>
        public int Shinines
        {
            get { return m_shinines; }
            // Stored as given. Fixed-function OpenGL accepts shininess only in 0..128.
            set { m_shinines = value; m_modified = true; }
        }

        /// <summary>
        /// Интенсивность углового блика
        /// </summary>
        public int Specular
        {
            // Reads back only the red channel as a percentage, truncated toward zero, so 0.35
            // gives 35 or 34 depending on float rounding.
            get { return (int)(100 * m_specular[0]); }
            set
            {
                // A value of 50 becomes 0.5 in red, green and blue. Alpha keeps 1.0, and nothing
                // limits the input to 0..100.
                float v = 0.01f * value;
                for (int n = 0; n < 3; n++)
                {
                    m_specular[n] = v;
                }
                m_modified = true;
            }
        }

        /// <summary>
        /// Интенсивность фонового отражения
        /// </summary>
        public int Ambient
        {
            get { return (int)(100 * m_ambient[0]); }
            set
            {
                float v = 0.01f * value;
                for (int n = 0; n < 3; n++)
                {
                    m_ambient[n] = v;
                }
                m_modified = true;
            }
        }

        /// <summary>
        /// Интенсивность рассеяного дифузного  отражения
        /// </summary>
        public int Diffuse
        {
            get { return (int)(100 * m_diffuse[0]); }
            set
            {
                float v = 0.01f * value;
                for (int n = 0; n < 3; n++)
                {
                    m_diffuse[n] = v;
                }
                m_modified = true;
            }
        }

        /// <summary>
        /// Интенсивность собственного свечения
        /// </summary>
        public int Emission
        {
            get { return (int)(100 * m_emission[0]); }
            set
            {
                float v = 0.01f * value;
                for (int n = 0; n < 3; n++)
                {
                    m_emission[n] = v;
                }
                m_modified = true;
            }
        }

        /// <summary>
        /// Использовать заданный в объекте материал
        /// </summary>
        public bool UseMaterial
        {
            // Changing this does not set m_modified. It only takes effect on the next Setup call.
            get { return m_material_on; }
            set
            {
                m_material_on = value;
            }
        }
        /// <summary>
        /// Применить параметры материала 
        /// </summary>
        /// <remarks>Вызывать перед прорисовкой</remarks>
        public void Setup()
        {
            // The material is applied only when both this object and the global lighting flag are
            // on. Otherwise the normalize and color-material state is switched off.
            if(m_material_on && Light.LightOn)
            {   // цвет материала
                // With ColorMaterial enabled, the current GL color replaces the ambient and
                // diffuse values. The arrays set just below are then overridden by per-vertex
                // colors.
                GL.ColorMaterial(MaterialFace.FrontAndBack, ColorMaterialParameter.AmbientAndDiffuse);
				// рассеянное отражение материала                                          
				GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Diffuse, m_diffuse);
				// фоновое отражение материала
				GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Ambient, m_ambient);
				// зеркальное отражение материала                                          
				GL.Material(MaterialFace.Front, MaterialParameter.Specular, m_specular);
				// свечение материала 
				GL.Material(MaterialFace.Front, MaterialParameter.Emission, m_emission);
				// "глянцевость" материала            
				GL.Material(MaterialFace.Front, MaterialParameter.Shininess, m_shinines);
				// нормализация нормалей
				GL.Enable(EnableCap.Normalize);
				// и цвет 
				GL.Enable(EnableCap.ColorMaterial);

				// Colors are interpolated across faces, which only looks right with the per-vertex
				// normals normalized above.
				GL.ShadeModel(ShadingModel.Smooth);
			}
			else
            {
				// This undoes what the lit branch enables, so a later object drawn without a
				// material does not inherit it.
				GL.Disable(EnableCap.Normalize);
				GL.Disable(EnableCap.ColorMaterial);
            }
            // Cleared on both branches, because either branch brings the GL state in line with
            // this object.
            m_modified = false;
        }
	}
}
