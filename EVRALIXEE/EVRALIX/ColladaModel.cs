using System;
using System.Collections.Generic;
using System.Linq;
using OpenTK;
using System.Windows.Forms;
using Collada141;
using System.Web.Script.Serialization;

namespace EVRALIX
{
    public class ColladaModel
    {
        /// <summary>
        /// Loads the file into the shared Collada_model and builds one Object3D from it, appended
        /// to m_objects. Returns false after showing the exception text in a message box when
        /// loading or binding throws. If the failure comes from binding, Collada_model already
        /// holds the new document, and m_objects gains nothing because the object is added as the
        /// binding's very last step.
        /// </summary>
        public static bool LoadColladaFile(string inputFileName, List<object> m_objects, 
            Bounds bound, Bounds boundValues, Viewer viewer, bool isView3D)
        {
            List<Vector3> vertices = new List<Vector3>();
            try
            {
                // Assigned before binding because GetMatrix and the colour lookups inside
                // Binding_DAE_Data read this static field, not the parameter passed to them.
                Collada_model = COLLADA.Load(inputFileName);
                Binding_DAE_Data(Collada_model, m_objects, bound, boundValues, viewer, isView3D);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return false;
            }
        }
        /// <summary>
        /// Prints, for each mesh geometry in the already loaded Collada_model, every float_array
        /// source as geometry id, source id and values on one line, then each vertices input's
        /// semantic and source, and each triangles input's semantic, source and offset followed by
        /// the raw p string. Nothing is written to a file, and Collada_model must have been loaded
        /// first.
        /// </summary>
        public static void Save2File()
        {
            foreach (object obj in Collada_model.Items)
            {
                library_geometries _lib_geometries = obj as library_geometries;
                if (_lib_geometries != null)
                {
                    foreach (geometry _g in _lib_geometries.geometry)
                    {

                        mesh _mesh = _g.Item as mesh;
                        if (_mesh != null)
                        {

                            //binding sources data is array float_array
                            foreach (source _source in _mesh.source)
                            {
                                float_array _f_array = _source.Item as float_array;
                                if (_f_array != null)
                                {
                                    // Example: a geometry with id g1 and a source with id g1-pos
                                    // holding 0, 1 and 2 prints the line "g1 g1-pos 0 1 2".
                                    Console.Write("{0} {1}", _g.id, _source.id);
                                    foreach (double f in _f_array.Values)
                                    {
                                        Console.Write(" {0}", f);
                                    }
                                    Console.WriteLine();
                                }
                            }

                            // mesh.Items holds the mesh's primitive elements; only vertices and
                            // triangles are printed, and other primitive kinds are passed over.
                            foreach (object __o in _mesh.Items)
                            {
                                if (__o is vertices)
                                {
                                    foreach (InputLocal il in ((vertices)__o).input)
                                    {
                                        Console.WriteLine("{0} {1}", il.semantic, il.source);
                                    }

                                }
                                else if (__o is triangles)
                                {
                                    triangles _triang = __o as triangles;

                                    foreach (InputLocalOffset il in _triang.input)
                                    {
                                        Console.WriteLine("{0} {1} {2}", il.semantic, il.source, il.offset);
                                    }

                                    // p is the whitespace separated index string, printed as it
                                    // stands without parsing.
                                    Console.WriteLine(_triang.p);

                                }
                            }
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Loads inputFileName into the shared Collada_model, replacing any previous document,
        /// prints the same listing as Save2File and saves the document under the input name with
        /// "1" appended, so model.dae is written as model.dae1. No geometry is changed before
        /// saving, and exceptions from loading or saving are not caught here.
        /// </summary>
        public static void SaveCollada(string inputFileName)
        {
            List<Vector3> vertices = new List<Vector3>();
            Collada_model = COLLADA.Load(inputFileName);
            foreach (object obj in Collada_model.Items)
            {
                library_geometries _lib_geometries = obj as library_geometries;
                if (_lib_geometries != null)
                {
                    foreach (geometry _g in _lib_geometries.geometry)
                    {

                        mesh _mesh = _g.Item as mesh;
                        if (_mesh != null)
                        {

                            //binding sources data is array float_array
                            foreach (source _source in _mesh.source)
                            {
                                float_array _f_array = _source.Item as float_array;
                                if (_f_array != null)
                                {
                                    Console.Write("{0} {1}", _g.id, _source.id);
                                    foreach (double f in _f_array.Values)
                                    {
                                        Console.Write(" {0}", f);
                                    }
                                    Console.WriteLine();
                                }
                            }

                            foreach (object __o in _mesh.Items)
                            {
                                if (__o is vertices)
                                {
                                    foreach (InputLocal il in ((Collada141.vertices)__o).input)
                                    {
                                        Console.WriteLine("{0} {1}", il.semantic, il.source);
                                    }

                                }
                                else if (__o is triangles)
                                {
                                    triangles _triang = __o as triangles;

                                    foreach (InputLocalOffset il in _triang.input)
                                    {
                                        Console.WriteLine("{0} {1} {2}", il.semantic, il.source, il.offset);
                                    }

                                    Console.WriteLine(_triang.p);

                                }
                            }
                        }
                    }

                }
            }
            // Appending to the full name keeps the extension inside the new name, and the result
            // can never equal the input name, so the source file is not overwritten.
            Collada_model.Save(inputFileName + "1");
        }
        /// <summary>
        /// Rebuilds the static triangle lists from cmodel and appends one new Object3D holding all
        /// geometries of the document. Geometry is read from cmodel, but matrix and material
        /// lookups go through the static Collada_model, so both should refer to the same document,
        /// as LoadColladaFile arranges. bound supplies the centre that positions are shifted to in
        /// the 3D view, and boundValues is widened by each transformed, unshifted position. A null
        /// cmodel returns before anything is cleared or added.
        /// </summary>
        public static void Binding_DAE_Data(COLLADA cmodel, List<object> m_objects, Bounds bound, Bounds boundValues, Viewer viewer, bool isView3D)
        {
            int[] counts = new int[4];
            List<List<Vector3>> _new_vert_triangles = new List<List<Vector3>>();
            List<List<string>> _vert_strings = new List<List<string>>();
            List<List<string>> _norm_strings = new List<List<string>>();
            List<List<int>> new_ints = new List<List<int>>();
            List<List<Vector3>> _new_normal_triangles = new List<List<Vector3>>();
            List<Vector3> _final_list = new List<Vector3>();
            int j, k, count, count1;

            if (cmodel == null)
                return;
            // Cleared here so each call starts empty; these lists are static and would otherwise
            // still hold triangles from the previous file.
            ColladaModel.DAE_vertTriagles.Clear();
            ColladaModel.DAE_normalTriagles.Clear();
            ColladaModel.DAE_pteffectcolors.Clear();
            // unit.meter is the size of one document unit in metres; with 0.01, a coordinate of
            // 250 becomes 2.5. Without a unit element the scale is 1.
            double unitMeter = cmodel.asset.unit != null ? cmodel.asset.unit.meter : 1.0;
            foreach (object item in cmodel.Items)
            {
                library_geometries library_geom = item as library_geometries;
                if (library_geom != null)
                {
                    // Each mesh in the geometry library is turned into triangles once, whether the
                    // scene instances it several times or not at all; only the first matrix found
                    // for it is applied.
                    foreach (geometry geom in library_geom.geometry)
                    {

                        mesh gemeshesm = geom.Item as mesh;
                        // Geometries whose item is not a mesh are skipped.
                        if (gemeshesm != null)
                        {

                            List<instance_material> ins_materials = new List<instance_material>();
                            List<matrix> setted_matrix = new List<matrix>();
                            // Finds the matrix of the node that instances this geometry, the
                            // materials bound there, and the matrices of the enclosing nodes
                            // passed on the way down. mats is null when no matrix is found, and
                            // then the up-axis fallback below is used instead.
                            matrix mats = GetMatrix(geom.id, out ins_materials, out setted_matrix);

                            float[,] multimatrixWithmask = new float[4, 4];
                            if (mats != null)
                            {
                                // Enclosing-node matrices are collected by casting every transform
                                // item of a node to matrix, so translate, rotate or scale items
                                // arrive as null and are dropped here; only matrix elements take
                                // part in the product.
                                setted_matrix.RemoveAll(s => s == null);
                                // The list now runs from the geometry's own matrix through its
                                // parents, innermost first, because the searches append each
                                // enclosing node while returning from recursion.
                                setted_matrix.Insert(0, mats);
                                if (setted_matrix.Count > 1)
                                {
                                    // Reversing puts the outermost parent first, so the
                                    // left-to-right product below becomes outermost parent × ... ×
                                    // innermost parent × own matrix.
                                    setted_matrix.Reverse();
                                    // matrix holds the running product and starts as the identity.
                                    float[,] matrix = new float[4, 4];
                                    matrix[1, 1] = 1;
                                    matrix[2, 2] = 1;
                                    matrix[3, 3] = 1;
                                    matrix[0, 0] = 1;
                                    for (j = 0; j < setted_matrix.Count; j++)
                                    {
                                        int count2 = 0;
                                        float[,] table = new float[4, 4];
                                        // COLLADA stores matrix values row by row, so value count2
                                        // sits at row count, column count1, with count2 = 4 × row
                                        // + column; Values[3], for example, is row 0, column 3,
                                        // the x translation.
                                        for (count = 0; count < 4; count++)
                                        {
                                            for (count1 = 0; count1 < 4; count1++)
                                            {
                                                table[count, count1] = (float)setted_matrix[j].Values[count2];
                                                count2++;
                                            }
                                        }
                                        // Standard 4×4 product multimatrixWithmask = matrix ×
                                        // table, then copied back so the next factor multiplies
                                        // onto the result; with factors P and M the final value is
                                        // P × M.
                                        for (count = 0; count < 4; count++)
                                        {
                                            for (count1 = 0; count1 < 4; count1++)
                                            {

                                                multimatrixWithmask[count, count1] = 0;
                                                for (k = 0; k < 4; k++)
                                                {
                                                    multimatrixWithmask[count, count1] += matrix[count, k] * table[k, count1];

                                                }

                                            }
                                        }
                                        // Array.Copy treats a two-dimensional array as one
                                        // row-major sequence, so 16 elements copy the whole 4×4
                                        // product.
                                        Array.Copy(multimatrixWithmask, matrix, 4 * 4);
                                    }
                                }
                                else
                                {
                                    // With only the geometry's own matrix, its 16 values are
                                    // copied row by row with no multiplication.
                                    int count2 = 0;
                                    for (count = 0; count < 4; count++)
                                    {
                                        for (count1 = 0; count1 < 4; count1++)
                                        {
                                            multimatrixWithmask[count, count1] = (float)mats.Values[count2];
                                            count2++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without a node matrix the asset's up axis decides the transform;
                                // the enum value is compared through its name.
                                string _up_axis = cmodel.asset.up_axis.ToString();
                                if (_up_axis == "Y_UP")
                                {
                                    // Y_UP keeps coordinates unchanged.
                                    multimatrixWithmask[0, 0] = 1;
                                    multimatrixWithmask[0, 1] = 0;
                                    multimatrixWithmask[0, 2] = 0;
                                    multimatrixWithmask[0, 3] = 0;

                                    multimatrixWithmask[1, 0] = 0;
                                    multimatrixWithmask[1, 1] = 1;
                                    multimatrixWithmask[1, 2] = 0;
                                    multimatrixWithmask[1, 3] = 0;

                                    multimatrixWithmask[2, 0] = 0;
                                    multimatrixWithmask[2, 1] = 0;
                                    multimatrixWithmask[2, 2] = 1;
                                    multimatrixWithmask[1, 3] = 0;

                                    multimatrixWithmask[3, 0] = 0;
                                    multimatrixWithmask[3, 1] = 0;
                                    multimatrixWithmask[3, 2] = 0;
                                    multimatrixWithmask[3, 3] = 1;

                                }
                                else if (_up_axis == "Z_UP")
                                {
                                    // Z_UP swaps the second and third rows, so (x, y, z) becomes
                                    // (x, z, y); for example (1, 2, 3) maps to (1, 3, 2).
                                    multimatrixWithmask[0, 0] = 1;
                                    multimatrixWithmask[0, 1] = 0;
                                    multimatrixWithmask[0, 2] = 0;
                                    multimatrixWithmask[0, 3] = 0;

                                    multimatrixWithmask[1, 0] = 0;
                                    multimatrixWithmask[1, 1] = 0;
                                    multimatrixWithmask[1, 2] = 1;
                                    multimatrixWithmask[1, 3] = 0;

                                    multimatrixWithmask[2, 0] = 0;
                                    multimatrixWithmask[2, 1] = 1;
                                    multimatrixWithmask[2, 2] = 0;
                                    multimatrixWithmask[1, 3] = 0;

                                    multimatrixWithmask[3, 0] = 0;
                                    multimatrixWithmask[3, 1] = 0;
                                    multimatrixWithmask[3, 2] = 0;
                                    multimatrixWithmask[3, 3] = 1;

                                }
                                else if (_up_axis == "X_UP")
                                {
                                    // X_UP maps (x, y, z) to (z, -y, x); for example (1, 2, 3)
                                    // becomes (3, -2, 1).
                                    multimatrixWithmask[0, 0] = 0;
                                    multimatrixWithmask[0, 1] = 0;
                                    multimatrixWithmask[0, 2] = 1;
                                    multimatrixWithmask[0, 3] = 0;

                                    multimatrixWithmask[1, 0] = 0;
                                    multimatrixWithmask[1, 1] = -1;
                                    multimatrixWithmask[1, 2] = 0;
                                    multimatrixWithmask[1, 3] = 0;

                                    multimatrixWithmask[2, 0] = 1;
                                    multimatrixWithmask[2, 1] = 0;
                                    multimatrixWithmask[2, 2] = 0;
                                    multimatrixWithmask[1, 3] = 0;

                                    multimatrixWithmask[3, 0] = 0;
                                    multimatrixWithmask[3, 1] = 0;
                                    multimatrixWithmask[3, 2] = 0;
                                    multimatrixWithmask[3, 3] = 1;
                                }

                            }
                            // Declared once per geometry, so it keeps its last value from one
                            // triangle list to the next.
                            Vector4 effect_color = new Vector4();
                            // Only triangles primitives are read; other primitive elements in
                            // mesh.Items add no geometry and no colours.
                            foreach (object objtriangles in gemeshesm.Items)
                            {
                                if (objtriangles is triangles)
                                {
                                    triangles _triangles = objtriangles as triangles;
                                    foreach (InputLocalOffset ilo in _triangles.input)
                                    {
                                        // Only the input pointing at this mesh's vertices element
                                        // is used; normals or texture coordinates given as
                                        // separate triangle inputs are not read.
                                        if (ilo.semantic == "VERTEX" && "#" + gemeshesm.vertices.id == ilo.source)
                                        {
                                            List<int> _triangs = new List<int>();
                                            List<Vector3> _vertices = new List<Vector3>();
                                            List<Vector3> _normals = new List<Vector3>();

                                            // Splitting on spaces, tabs and line breaks drops empty
                                            // entries, and any that remain are skipped
                                            // below. Entries that fail to parse become 0 through
                                            // the default passed to ParseInt.
                                            string[] array = _triangles.p.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToArray();
                                            for (j = 0; j < array.Length; j++)
                                            {
                                                if (!string.IsNullOrEmpty(array[j]))
                                                    _triangs.Add(Utilities.ParseInt(array[j], 0));
                                            }
                                            // p interleaves one index per input, so only the indices
                                            // at this input's offset are kept.
                                            int stride = (int)_triangles.input.Max(s => s.offset) + 1;
                                            // Example: inputs VERTEX at offset 0 and NORMAL at
                                            // offset 1 give stride 2, so p "0 5 1 6 2 7" keeps 0,
                                            // 1 and 2, which is one triangle.
                                            _triangs = _triangs.Where((v, idx) => idx % stride == (int)ilo.offset).ToList();

                                            // A source can feed positions, normals or both,
                                            // depending on which semantics of the vertices element
                                            // name it.
                                            foreach (source gsource in gemeshesm.source)
                                            {
                                                if (gemeshesm.vertices.input.Where(s => s.source == "#" + gsource.id && s.semantic == "POSITION").ToArray().Length > 0)
                                                {
                                                    float_array _gfarray = gsource.Item as float_array;
                                                    if (_gfarray != null)
                                                    {
                                                        Polyline3D lineeditor = new Polyline3D();
                                                        // Values are read in triples of x, y and z.
                                                        for (j = 0; j < _gfarray.Values.Length; j += 3)
                                                        {
                                                            float x = 0;
                                                            float y = 0;
                                                            float z = 0;

                                                            // Each coordinate is one row of the 4×4 matrix
                                                            // applied to (x, y, z, 1), so column 3 adds the
                                                            // translation, and the result is then scaled to
                                                            // metres. With identity rows, a translation of 5 in
                                                            // row 0 and unitMeter 0.01, the point (100, 0, 0)
                                                            // gives x = (100 + 5) × 0.01 = 1.05.
                                                            x = (float)((_gfarray.Values[j] * multimatrixWithmask[0, 0] +
                                                                _gfarray.Values[j + 1] * multimatrixWithmask[0, 1] +
                                                                _gfarray.Values[j + 2] * multimatrixWithmask[0, 2] + multimatrixWithmask[0, 3]) * unitMeter);
                                                            y = (float)((_gfarray.Values[j] * multimatrixWithmask[1, 0] +
                                                                _gfarray.Values[j + 1] * multimatrixWithmask[1, 1] +
                                                                _gfarray.Values[j + 2] * multimatrixWithmask[1, 2] + multimatrixWithmask[1, 3]) * unitMeter);
                                                            z = (float)((_gfarray.Values[j] * multimatrixWithmask[2, 0] +
                                                                _gfarray.Values[j + 1] * multimatrixWithmask[2, 1] +
                                                                _gfarray.Values[j + 2] * multimatrixWithmask[2, 2] + multimatrixWithmask[2, 3]) * unitMeter);

                                                            double a = 0;
                                                            double b = 0;
                                                            double c = 0;
                                                            // In the 3D view every point is shifted by the
                                                            // centre of bound; a bound from (0, 0, 0) to (10, 4,
                                                            // 2) gives the shift (5, 2, 1). In other views the
                                                            // shift is zero.
                                                            if (isView3D)
                                                            {
                                                                a = (bound.Max.X + bound.Min.X) / 2;
                                                                b = (bound.Max.Y + bound.Min.Y) / 2;
                                                                c = (bound.Max.Z + bound.Min.Z) / 2;
                                                            }
                                                            lineeditor.Add(new Point3D(a + x, b + y, c + z));
                                                            Vector3 m = new Vector3((float)(a + x), (float)(b + y), (float)(c + z));
                                                            // _vertices keeps the source's order, so the indices
                                                            // from p address it directly.
                                                            _vertices.Add(m);

                                                            // boundValues receives the position before the
                                                            // centre shift.
                                                            boundValues.Check3D(new Point3D(x, y, z));
                                                        }
                                                        // _triangs holds only the vertex indices taken from
                                                        // p at this input's offset, three per triangle.
                                                        for (j = 0; j < _triangs.Count; j += 3)
                                                        {
                                                            // Max is taken over all indices on every pass, so a
                                                            // single out-of-range index drops every triangle of
                                                            // this list for this source, not just the one using
                                                            // it. The loop body only runs when _triangs has
                                                            // items, so Max never sees an empty list.
                                                            if (_triangs.Max() < _vertices.Count)
                                                            {
                                                                Vector3[] temptriVec = new Vector3[3];
                                                                temptriVec[0] = _vertices[_triangs[j]];
                                                                temptriVec[1] = _vertices[_triangs[j + 1]];
                                                                temptriVec[2] = _vertices[_triangs[j + 2]];
                                                                DAE_vertTriagles.Add(temptriVec);
                                                            }

                                                        }

                                                    }
                                                }

                                                //normals check
                                                if (gemeshesm.vertices.input.Where(s => s.source == "#" + gsource.id && s.semantic == "NORMAL").ToArray().Length > 0)
                                                    {
                                                    // Normals are read only when the vertices element
                                                    // itself has a NORMAL input, so each normal shares
                                                    // its position's index from p.
                                                    float_array _gfarray = gsource.Item as float_array;                                                   
                                                    // Normals are transformed only when a node matrix
                                                    // was found. They use the rows of that matrix
                                                    // without its translation column, with the
                                                    // unit scale, and are normalised only later, per
                                                    // triangle.
                                                    if (_gfarray != null && mats != null)
                                                    {
                                                        for (j = 0; j < _gfarray.Values.Length; j += 3)
                                                        {
                                                            // Example: with mats holding a uniform scale of 2
                                                            // and unitMeter 1, the normal (0, 0, 1) becomes (0,
                                                            // 0, 2) here and (0, 0, 1) again after normalising
                                                            // below.
                                                            float x = (float)((_gfarray.Values[j] * mats.Values[0] +
                                                                _gfarray.Values[j + 1] * mats.Values[1] +
                                                                _gfarray.Values[j + 2] * mats.Values[2]) * unitMeter);
                                                            float y = (float)((_gfarray.Values[j] * mats.Values[4] +
                                                                _gfarray.Values[j + 1] * mats.Values[5] +
                                                                _gfarray.Values[j + 2] * mats.Values[6]) * unitMeter);
                                                            float z = (float)((_gfarray.Values[j] * mats.Values[8] +
                                                                _gfarray.Values[j + 1] * mats.Values[9] +
                                                                _gfarray.Values[j + 2] * mats.Values[10]) * unitMeter);
                                                            Vector3 m = new Vector3(x, y, z);
                                                            _normals.Add(m);
                                                        }
                                                        for (j = 0; j < _triangs.Count; j += 3)
                                                        {
                                                            // Same all-or-nothing index test as for positions.
                                                            if (_triangs.Max() < _normals.Count)
                                                            {
                                                                Vector3[] temptriVec = new Vector3[3];
                                                                temptriVec[0] = _normals[_triangs[j]];
                                                                // The array element is a variable and Vector3 is a
                                                                // struct, so Normalize changes the stored copy in
                                                                // place while _normals keeps the unnormalised value.
                                                                temptriVec[0].Normalize();
                                                                temptriVec[1] = _normals[_triangs[j + 1]];
                                                                temptriVec[1].Normalize();
                                                                temptriVec[2] = _normals[_triangs[j + 2]];
                                                                temptriVec[2].Normalize();
                                                                DAE_normalTriagles.Add(temptriVec);
                                                            }

                                                        }

                                                    }
                                                }
                                            }

                                            
                                            
                                        }
                                        
                                    }
                                    


                                    // One colour for each triangle the element declares through
                                    // count, added three times so that colours line up with the
                                    // three vertices each triangle contributes.
                                    for (int n = 0; n < (int)_triangles.count; n++)
                                    {
                                        if (ins_materials != null)
                                            effect_color = Get_ColorEffect(ins_materials, _triangles);

                                        DAE_pteffectcolors.Add(effect_color);
                                        DAE_pteffectcolors.Add(effect_color);
                                        DAE_pteffectcolors.Add(effect_color);
                                    }
                                }
                            }
                        }
                    }
                }

            }
            // The triangle lists are flattened: each triangle contributes three consecutive
            // entries, and vertices are not shared between triangles.
            Vector3[]
            normalsArray = new Vector3[DAE_normalTriagles.Count * 3];
            Vector3[] verticesArray = new Vector3[DAE_vertTriagles.Count * 3];

            int[] indexArray = new int[3 * DAE_vertTriagles.Count];

            // Counters start at -1 and are raised before use, so afterwards each holds the last
            // index written, three times the triangle count minus one, or -1 when nothing was
            // added.
            int glVertexCount = -1;
            int glNormalCount = -1;
            Vector3 Minimum = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            Vector3 Maximum = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            for (int i = 0; i < DAE_vertTriagles.Count; i++)
            {
                for (int l = 0; l < 3; l++)
                {
                    glVertexCount++;
                    // The index array is simply 0, 1, 2, ... because every vertex is stored once
                    // per triangle.
                    indexArray[glVertexCount] = glVertexCount;
                    Vector3 dd = new Vector3(DAE_vertTriagles[i][l]);
                    verticesArray[glVertexCount] = dd;

                    // Minimum and Maximum span the shifted positions, so in the 3D view they
                    // include the bound centre offset.
                    if (Minimum.X > dd.X)
                        Minimum.X = dd.X;
                    if (Minimum.Y > dd.Y)
                        Minimum.Y = dd.Y;
                    if (Minimum.Z > dd.Z)
                        Minimum.Z = dd.Z;

                    if (Maximum.X < dd.X)
                        Maximum.X = dd.X;
                    if (Maximum.Y < dd.Y)
                        Maximum.Y = dd.Y;
                    if (Maximum.Z < dd.Z)
                        Maximum.Z = dd.Z;
                }
            }

            for (int i = 0; i < DAE_normalTriagles.Count; i++)
            {
                for (int l = 0; l < 3; l++)
                {
                    glNormalCount++;
                    Vector3 dd = new Vector3(DAE_normalTriagles[i][l]);
                    normalsArray[glNormalCount] = dd;
                }
            }

            // Three colour entries per triangle, in the order the triangle lists were read.
            Vector4[] eff_color = DAE_pteffectcolors.ToArray();

            // Constructed with one more than the current list size; with two objects already
            // present the argument is 3.
            Object3D object3D = new Object3D(m_objects.Count + 1);
            object3D.Vertices = verticesArray;
            object3D.Indices = indexArray;
            object3D.Colors = eff_color;
            object3D.Normals = normalsArray;

            // Any triangle makes glVertexCount at least 2; with no triangles it is -1, so Min, Max
            // and normalising are skipped, though the empty object is still added below.
            if (glVertexCount > 0)
            {
                object3D.Min = Minimum;
                object3D.Max = Maximum;
                if (isView3D)
                {
                    object3D.Normalize();
                }
                else
                {
                    object3D.Normalize2D(viewer);
                }
            }

            m_objects.Add(object3D);
        }
        /// <summary>
        /// Looks up the transform for geometry id in two passes over the shared Collada_model. The
        /// first pass runs Searching on each visual scene root and each library node root in
        /// document order, collecting the materials each call reports into in_material and
        /// enclosing matrices into matrixes1, and returns the first matrix found. The second pass
        /// looks through visual scenes for nodes that reach the geometry via instance_node; its
        /// materials are not added to in_material. Returns null when neither pass finds a matrix;
        /// both out lists are always created, never null.
        /// </summary>
        public static matrix GetMatrix(string id, out List<instance_material> in_material, out List<matrix> matrixes1)
         {
            matrix _m = null;
            in_material = new List<instance_material>();
            matrixes1 = new List<matrix>();
            List<node> nodes = new List<node>();
            foreach (var obj in Collada_model.Items)
            {
                library_visual_scenes _visual_scenes = obj as library_visual_scenes;
                library_nodes _lib_nodes = obj as library_nodes;
                if (_visual_scenes != null)
                {
                    foreach (var scene in _visual_scenes.visual_scene)
                    {
                        foreach (var node in scene.node)
                        {

                            List<instance_material> instances_materials = new List<instance_material>();
                            // Materials are gathered from every root searched up to and including
                            // the one that yields the matrix.
                            _m = Searching(node, id, out instances_materials, ref matrixes1, ref nodes);
                            if (instances_materials != null && instances_materials.Count > 0)
                            {
                                foreach (var instance_material in instances_materials)
                                {
                                    in_material.Add(instance_material);
                                }
                            }

                            // The first root that yields a matrix ends the search; later roots,
                            // including other instances of the same geometry, are not visited.
                            if (_m != null)
                            {
                                return _m;

                            }

                        }
                    }
                }
                if (_lib_nodes != null)
                {
                    foreach (var node in _lib_nodes.node)
                    {
                        List<instance_material> instances_materials = new List<instance_material>();
                        _m = Searching(node, id, out instances_materials, ref matrixes1, ref nodes);
                        if (instances_materials != null && instances_materials.Count > 0)
                        {
                            foreach (var instance_material in instances_materials)
                            {
                                in_material.Add(instance_material);
                            }
                        }


                        if (_m != null)
                        {
                            return _m;
                        }
                    }
                }
            }
            // Second pass, reached only when the first pass found no matrix.
            foreach (var obj in Collada_model.Items)
            {
                library_visual_scenes _visual_scenes = obj as library_visual_scenes;
                if (_visual_scenes != null)
                {
                    foreach (var scene in _visual_scenes.visual_scene)
                    {
                        foreach (var node in scene.node)
                        {
                            List<instance_material> instances_materials = new List<instance_material>();
                            _m = SearchingMatrixInNode(node, id, out instances_materials);
                            if (_m != null)
                            {
                                return _m;

                            }

                        }
                    }
                }
            }

           return _m;
        }
        /// <summary>
        /// Depth-first search below node for an instance_geometry whose url is "#" + id. When the
        /// geometry is instanced directly here, the result is the node's first transform item cast
        /// to matrix, null if that item is another kind of transform; when this node has no
        /// transform items, library nodes that instance it are searched instead. On a hit in a
        /// child, this node's transform items go into matrixes1 and the node into nodesNotNeed
        /// before returning, so matrixes1 lists enclosing nodes innermost first.
        /// </summary>
        static matrix Searching(node node, string id, out List<instance_material> instances_materials, ref List<matrix> matrixes1, ref List<node> nodesNotNeed)
        {
            matrix _m = null;
            matrix _n = null;
            instances_materials = new List<instance_material>();
            if (node.instance_geometry != null && node.instance_geometry.Length > 0)
            {

                List<instance_geometry> _geoms = node.instance_geometry.Where(s => s.url == "#" + id).ToList();
                if (_geoms.Count > 0)
                {

                    foreach (instance_geometry _ig in _geoms)
                    {
                        if (_ig.bind_material != null)
                        {
                            // Each matching instance with bind_material replaces the list, so the
                            // last such instance wins.
                            instances_materials = _ig.bind_material.technique_common.ToList();
                        }
                    }
                }

                if (node.Items != null)
                {
                    {
                        // When the geometry matched, the loop returns on its first item because
                        // the test does not depend on the item; with no match it falls through
                        // without effect.
                        foreach (object ob in node.Items)
                        {
                            _n = ob as matrix;
                            if (_geoms.Count > 0)
                            {
                                _n = ob as matrix;
                                nodesNotNeed.Add(node);
                                // _n can be null here, which callers treat as not found and keep
                                // searching.
                                return _n;
                            }
                        }
                    }
                }
                else if (_geoms.Count > 0)
                {
                    {
                        // A node holding the geometry but no transform items is looked up by its
                        // id among instance_node references in library nodes, and the matrix found
                        // there is used.
                        foreach (var obj in Collada_model.Items)
                        {
                            library_nodes _lib_nodes = obj as library_nodes;
                            if (_lib_nodes != null)
                            {
                                foreach (var nod in _lib_nodes.node)
                                {
                                    _m = AfterInstanceNode(nod, node.id, ref matrixes1);
                                    if (_m != null)
                                    {
                                        return _m;
                                    }

                                }
                            }
                        }
                    }
                }

            }
            if (node.node1 != null && node.node1.Length > 0)
            {
                foreach (node nod in node.node1)
                {
                    // Each call reassigns instances_materials, so after the loop it holds what the
                    // last child searched reported.
                    _m = Searching(nod, id, out instances_materials, ref matrixes1, ref nodesNotNeed);
                    if (_m != null)
                    {

                        if (node.Items != null)
                        {
                            foreach (object ob in node.Items)
                            {
                                _n = ob as matrix;
                                // Transform items that are not matrices are added as null;
                                // Binding_DAE_Data removes them before multiplying.
                                matrixes1.Add(_n);
                            }
                        }

                        nodesNotNeed.Add(node);
                        return _m;
                    }
                }
            }
            return _m;
        }

        /// <summary>
        /// Depth-first search for a node whose instance_node list references "#" + id, returning
        /// that node's first transform item cast to matrix. On the way back, each enclosing node's
        /// transform items are appended to seted_matrix, innermost first, with null for items that
        /// are not matrices.
        /// </summary>
        static matrix AfterInstanceNode(node node, string id, ref List<matrix> seted_matrix)
        {
            matrix _m = null;
            matrix _n = null;
            if (node.instance_node != null && node.instance_node.Length > 0)
            {
                // This loop exits on its first pass, because the test does not depend on the item.
                // When node.Items is null, nothing is found here.
                foreach (var obi in node.Items ?? new object[0])
                {
                    _m = obi as matrix;
                    List<InstanceWithExtra> _iwe = node.instance_node.Where(s => s.url == "#" + id).ToList();
                    if (_iwe.Count > 0)
                    {
                        _m = obi as matrix;
                        return _m;
                    }

                }
            }
            if (node.node1 != null && node.node1.Length > 0)
            {
                foreach (node _nn in node.node1)
                {
                    // Children are tried in order, and the first one that returns a matrix wins.
                    _m = AfterInstanceNode(_nn, id, ref seted_matrix);
                    if (_m != null)
                    {
                        if (node.Items != null)
                        {
                            foreach (object ob in node.Items)
                            {
                                _n = ob as matrix;
                               seted_matrix.Add(_n);
                            }
                        }
                        return _m;
                    }

                }
            }

            return _m;
        }
        /// <summary>
        /// Depth-first search for a node that reaches geometry id through an instance_node pointing
        /// at a library node whose own instance_geometry references the geometry. _m is the last
        /// transform item of the referencing node cast to matrix, and that value is returned on a
        /// match even when null, which leaves the caller searching further.
        /// </summary>
        static matrix SearchingMatrixInNode(node node, string id, out List<instance_material> instances_materials)
        {
            instances_materials = new List<instance_material>();
            matrix _m = null;
            if (node.instance_node != null && node.instance_node.Length > 0)
            {
                List<InstanceWithExtra> _iwegeom = node.instance_node.ToList();
                // The loop keeps overwriting _m, so it ends with the last item, not the first as
                // in the other searches.
                foreach (object obi in node.Items)
                {
                    _m = obi as matrix;
                }
                foreach (InstanceWithExtra _kak in _iwegeom)
                {

                    foreach (var obj in Collada_model.Items)
                    {
                        library_nodes _lib_nodes = obj as library_nodes;

                        if (_lib_nodes != null)
                        {
                            foreach (node _node in _lib_nodes.node)
                            {
                                if (_kak.url == "#" + _node.id && _node.instance_geometry != null)
                                {
                                    // A library node with no instance_geometry is skipped.
                                    List<instance_geometry> _geoms = _node.instance_geometry.Where(s => s.url == "#" + id).ToList();
                                    if (_geoms.Count > 0)
                                    {

                                        foreach (instance_geometry _ig in _geoms)
                                        {
                                            if (_ig.bind_material != null)
                                            {
                                                // As in Searching, the last matching instance with
                                                // bind_material wins.
                                                instances_materials = _ig.bind_material.technique_common.ToList();
                                            }
                                        }


                                        return _m;
                                    }
                                }

                            }

                        }

                    }
                }
            }
            if (node.node1 != null && node.node1.Length > 0)
            {
                foreach (node nod in node.node1)
                {
                    // Children are searched in order, and the first non-null matrix is returned.
                    _m = SearchingMatrixInNode(nod, id, out instances_materials);
                    if (_m != null)
                    {
                        return _m;
                    }

                }
            }
            return _m;
        }
        /// <summary>
        /// Returns the instance_effect of the first library material, in document order, whose
        /// "#"-prefixed id is the target of any of the given instance materials; the order of
        /// ins_material does not matter. Null for a null or empty list or when no material matches.
        /// </summary>
        public static instance_effect Get_Instance_Effect(List<instance_material> ins_material)
        {
            instance_effect effect = null;
            if (ins_material != null && ins_material.Count > 0)
            {
                foreach (object objm in Collada_model.Items)
                {
                    library_materials lm = objm as library_materials;
                    if (lm != null)
                    {
                        foreach (material material in lm.material)
                        {
                            if (ins_material.Where(s => s.target == "#" + material.id).ToArray().Length > 0)
                            {
                                effect = material.instance_effect;
                                return effect;
                            }

                        }
                    }
                }
            }
            return effect;
        }
        /// <summary>
        /// Single-material form: the instance_effect of the first library material whose
        /// "#"-prefixed id equals the target, or null when ins_material is null or nothing matches.
        /// </summary>
        public static instance_effect Get_Instance_Effect(instance_material ins_material)
        {
            instance_effect effect = null;
            if (ins_material != null)
            {
                foreach (object objm in Collada_model.Items)
                {
                    library_materials lm = objm as library_materials;
                    if (lm != null)
                    {
                        foreach (material material in lm.material)
                        {
                            if (ins_material.target == "#" + material.id)
                            {
                                effect = material.instance_effect;
                                return effect;
                            }

                        }
                    }
                }
            }
            return effect;
        }
        /// <summary>
        /// Colour for a whole material list: resolves the effect through Get_Instance_Effect and
        /// reads the first effect in a library_effects whose "#"-prefixed id equals the effect url.
        /// The result is the Lambert diffuse colour or, for a Constant technique, its transparent
        /// colour, as RGBA; any other technique leaves (0, 0, 0, 0). It returns as soon as the
        /// first non-null profile is read, so later libraries and profiles are not consulted.
        /// </summary>
        public static Vector4 Get_ColorEffect(List<instance_material> ins_material)
        {
            Vector4 eff_color = new Vector4();
            effect[] _effectsA = null;
            foreach (object objeffect in Collada_model.Items)
            {
                library_effects _le = objeffect as library_effects;
                if (_le != null)
                {
                    // The effect is resolved again for each library_effects, and a material list
                    // that resolves to nothing ends the whole lookup with the zero colour.
                    instance_effect inseffect = Get_Instance_Effect(ins_material);
                    if (inseffect == null)
                        return eff_color;

                    _effectsA = _le.effect.Where(s => ("#" + s.id) == inseffect.url).ToArray();

                    if (_effectsA.Length > 0)
                    {
                        // The foreach casts each item to the COMMON profile type.
                        foreach (effectFx_profile_abstractProfile_COMMON effcommon in _effectsA[0].Items)
                        {
                            if (effcommon != null)
                            {
                                effectFx_profile_abstractProfile_COMMONTechniqueLambert _eselambert = effcommon.technique.Item as effectFx_profile_abstractProfile_COMMONTechniqueLambert;
                                if (_eselambert != null)
                                {
                                    common_color_or_texture_typeColor _eselambertdcol = _eselambert.diffuse.Item as common_color_or_texture_typeColor;
                                    if (_eselambertdcol != null)
                                    {
                                        // Values are read as red, green, blue and alpha; for
                                        // example 0.8 0.2 0.2 1 gives an opaque red.
                                        eff_color = new Vector4((float)_eselambertdcol.Values[0],
                                            (float)_eselambertdcol.Values[1], (float)_eselambertdcol.Values[2],
                                            (float)_eselambertdcol.Values[3]);
                                    }
                                }

                                effectFx_profile_abstractProfile_COMMONTechniqueConstant _esconstant = effcommon.technique.Item as effectFx_profile_abstractProfile_COMMONTechniqueConstant;
                                if (_esconstant != null)
                                {
                                    // transparent is optional, so it is checked for null before
                                    // its item is read.
                                    common_color_or_texture_typeColor _esconstanttcol = _esconstant.transparent != null ? _esconstant.transparent.Item as common_color_or_texture_typeColor : null;
                                    if (_esconstanttcol != null)
                                    {
                                        eff_color = new Vector4((float)_esconstanttcol.Values[0],
                                            (float)_esconstanttcol.Values[1], (float)_esconstanttcol.Values[2],
                                            (float)_esconstanttcol.Values[3]);
                                    }
                                }
                                // Returning inside the loop means only the first non-null profile
                                // is read.
                                return eff_color;
                            }
                        }

                    }
                }
            }
            return eff_color;
        }
        /// <summary>
        /// Same colour rule as Get_ColorEffect, but starting from an already resolved
        /// instance_effect; a null effect gives (0, 0, 0, 0).
        /// </summary>
        public static Vector4 Get_Color(instance_effect inseffect)
        {
            Vector4 eff_color = new Vector4();
            effect[] _effectsA = null;
            if (inseffect != null)
            {
                foreach (object objeffect in Collada_model.Items)
                {
                    library_effects _le = objeffect as library_effects;
                    if (_le != null)
                    {
                        _effectsA = _le.effect.Where(s => ("#" + s.id) == inseffect.url).ToArray();

                        if (_effectsA.Length > 0)
                        {
                            foreach (effectFx_profile_abstractProfile_COMMON effcommon in _effectsA[0].Items)
                            {
                                if (effcommon != null)
                                {
                                    effectFx_profile_abstractProfile_COMMONTechniqueLambert _eselambert = effcommon.technique.Item as effectFx_profile_abstractProfile_COMMONTechniqueLambert;
                                    if (_eselambert != null)
                                    {
                                        common_color_or_texture_typeColor _eselambertdcol = _eselambert.diffuse.Item as common_color_or_texture_typeColor;
                                        if (_eselambertdcol != null)
                                        {
                                            eff_color = new Vector4((float)_eselambertdcol.Values[0],
                                                (float)_eselambertdcol.Values[1], (float)_eselambertdcol.Values[2],
                                                (float)_eselambertdcol.Values[3]);
                                        }
                                    }

                                    effectFx_profile_abstractProfile_COMMONTechniqueConstant _esconstant = effcommon.technique.Item as effectFx_profile_abstractProfile_COMMONTechniqueConstant;
                                    if (_esconstant != null)
                                    {
                                        common_color_or_texture_typeColor _esconstanttcol = _esconstant.transparent != null ? _esconstant.transparent.Item as common_color_or_texture_typeColor : null;
                                        if (_esconstanttcol != null)
                                        {
                                            eff_color = new Vector4((float)_esconstanttcol.Values[0],
                                                (float)_esconstanttcol.Values[1], (float)_esconstanttcol.Values[2],
                                                (float)_esconstanttcol.Values[3]);
                                        }
                                    }
                                    return eff_color;
                                }
                            }

                        }
                    }
                }
            }
            return eff_color;
        }

        /// <summary>
        /// Colour for one triangle list: the first bound material whose symbol equals the list's
        /// material attribute is resolved to its effect and then its colour. No symbol match, or a
        /// material that resolves to no effect, gives (0, 0, 0, 0). ins_material must not be null,
        /// since foreach dereferences it; Binding_DAE_Data only calls this with a non-null list.
        /// </summary>
        public static Vector4 Get_ColorEffect(List<instance_material> ins_material, triangles triangles)
        {
            Vector4 eff_color = new Vector4();
            foreach (instance_material _ing in ins_material)
            {
                if (_ing.symbol == triangles.material)
                {
                    instance_effect _ie = Get_Instance_Effect(_ing);
                    if (_ie == null)
                        return eff_color;
                    return Get_Color(_ie);
                }
            }
            return eff_color;
        }

        public static List<object> DAE_Polys = new List<object>();
        /// <summary>
        /// One entry per triangle holding its three transformed positions, filled by
        /// Binding_DAE_Data and cleared at its start.
        /// </summary>
        public static List<Vector3[]> DAE_vertTriagles = new List<Vector3[]>();
        /// <summary>
        /// One entry per triangle holding three unit normals, filled only for meshes whose vertices
        /// element carries normals and that have a node matrix, so it can have fewer entries than
        /// DAE_vertTriagles.
        /// </summary>
        public static List<Vector3[]> DAE_normalTriagles = new List<Vector3[]>();
        public static List<Vector4[]> DAE_VertColor = new List<Vector4[]>();
        /// <summary>
        /// Three entries per triangle declared by each triangles element, one per vertex.
        /// </summary>
        public static List<Vector4> DAE_pteffectcolors = new List<Vector4>();
        /// <summary>
        /// The loaded document shared by every lookup in the class; set by LoadColladaFile and
        /// SaveCollada and replaced on each load.
        /// </summary>
        public static COLLADA Collada_model = null;

    }
}
