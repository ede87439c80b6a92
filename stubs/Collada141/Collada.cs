// Stand-in for the COLLADA 1.4.1 schema classes (not served by any registry): the classes and
// members the program calls, under the schema's element names, read from and written to a .dae file
// with XmlSerializer. Elements without a class here are skipped when reading.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Collada141
{
    static class Schema
    {
        public const string Namespace = "http://www.collada.org/2005/11/COLLADASchema";

        public static double[] Parse(string text) =>
            (text ?? "").Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();

        public static string Format(double[] values) =>
            values == null ? "" : string.Join(" ", values.Select(v => v.ToString("R", CultureInfo.InvariantCulture)));
    }

    [XmlRoot("COLLADA", Namespace = Schema.Namespace)]
    [XmlType(Namespace = Schema.Namespace)]
    public class COLLADA
    {
        [XmlAttribute]
        public string version = "1.4.1";

        public asset asset;

        [XmlElement("library_effects", typeof(library_effects))]
        [XmlElement("library_geometries", typeof(library_geometries))]
        [XmlElement("library_materials", typeof(library_materials))]
        [XmlElement("library_nodes", typeof(library_nodes))]
        [XmlElement("library_visual_scenes", typeof(library_visual_scenes))]
        public object[] Items;

        public static COLLADA Load(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
                return (COLLADA)new XmlSerializer(typeof(COLLADA)).Deserialize(stream);
        }

        public void Save(string fileName)
        {
            using (var stream = File.Create(fileName))
                new XmlSerializer(typeof(COLLADA)).Serialize(stream, this);
        }
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class asset
    {
        public assetUnit unit;
        public UpAxisType up_axis = UpAxisType.Y_UP;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class assetUnit
    {
        [XmlAttribute]
        public double meter = 1.0;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public enum UpAxisType { X_UP, Y_UP, Z_UP }

    [XmlType(Namespace = Schema.Namespace)]
    public class library_geometries
    {
        [XmlElement("geometry")]
        public geometry[] geometry;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class geometry
    {
        [XmlAttribute(DataType = "ID")]
        public string id;

        [XmlElement("mesh", typeof(mesh))]
        public object Item;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class mesh
    {
        [XmlElement("source")]
        public source[] source;

        public vertices vertices;

        [XmlElement("triangles", typeof(triangles))]
        public object[] Items;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class source
    {
        [XmlAttribute(DataType = "ID")]
        public string id;

        [XmlElement("float_array", typeof(float_array))]
        public object Item;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class float_array
    {
        [XmlIgnore]
        public double[] Values;

        [XmlText]
        public string Text { get => Schema.Format(Values); set => Values = Schema.Parse(value); }
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class vertices
    {
        [XmlAttribute(DataType = "ID")]
        public string id;

        [XmlElement("input")]
        public InputLocal[] input;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class InputLocal
    {
        [XmlAttribute]
        public string semantic;

        [XmlAttribute]
        public string source;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class InputLocalOffset
    {
        [XmlAttribute]
        public ulong offset;

        [XmlAttribute]
        public string semantic;

        [XmlAttribute]
        public string source;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class triangles
    {
        [XmlAttribute]
        public string material;

        [XmlAttribute]
        public ulong count;

        [XmlElement("input")]
        public InputLocalOffset[] input;

        public string p;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class library_materials
    {
        [XmlElement("material")]
        public material[] material;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class material
    {
        [XmlAttribute(DataType = "ID")]
        public string id;

        public instance_effect instance_effect;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class instance_effect
    {
        [XmlAttribute(DataType = "anyURI")]
        public string url;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class library_effects
    {
        [XmlElement("effect")]
        public effect[] effect;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class effect
    {
        [XmlAttribute(DataType = "ID")]
        public string id;

        [XmlElement("profile_COMMON")]
        public effectFx_profile_abstractProfile_COMMON[] Items;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class effectFx_profile_abstractProfile_COMMON
    {
        public effectFx_profile_abstractProfile_COMMONTechnique technique;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class effectFx_profile_abstractProfile_COMMONTechnique
    {
        [XmlElement("constant", typeof(effectFx_profile_abstractProfile_COMMONTechniqueConstant))]
        [XmlElement("lambert", typeof(effectFx_profile_abstractProfile_COMMONTechniqueLambert))]
        public object Item;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class effectFx_profile_abstractProfile_COMMONTechniqueConstant
    {
        public common_color_or_texture_type transparent;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class effectFx_profile_abstractProfile_COMMONTechniqueLambert
    {
        public common_color_or_texture_type diffuse;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class common_color_or_texture_type
    {
        [XmlElement("color", typeof(common_color_or_texture_typeColor))]
        public object Item;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class common_color_or_texture_typeColor
    {
        [XmlIgnore]
        public double[] Values;

        [XmlText]
        public string Text { get => Schema.Format(Values); set => Values = Schema.Parse(value); }
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class library_visual_scenes
    {
        [XmlElement("visual_scene")]
        public visual_scene[] visual_scene;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class visual_scene
    {
        [XmlElement("node")]
        public node[] node;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class library_nodes
    {
        [XmlElement("node")]
        public node[] node;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class node
    {
        [XmlAttribute(DataType = "ID")]
        public string id;

        [XmlElement("matrix", typeof(matrix))]
        public object[] Items;

        [XmlElement("instance_geometry")]
        public instance_geometry[] instance_geometry;

        [XmlElement("instance_node")]
        public InstanceWithExtra[] instance_node;

        [XmlElement("node")]
        public node[] node1;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class matrix
    {
        [XmlIgnore]
        public double[] Values;

        [XmlText]
        public string Text { get => Schema.Format(Values); set => Values = Schema.Parse(value); }
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class instance_geometry
    {
        [XmlAttribute(DataType = "anyURI")]
        public string url;

        public bind_material bind_material;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class bind_material
    {
        [XmlArrayItem("instance_material", IsNullable = false)]
        public instance_material[] technique_common;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class instance_material
    {
        [XmlAttribute]
        public string symbol;

        [XmlAttribute]
        public string target;
    }

    [XmlType(Namespace = Schema.Namespace)]
    public class InstanceWithExtra
    {
        [XmlAttribute(DataType = "anyURI")]
        public string url;
    }
}
