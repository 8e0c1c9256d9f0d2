// Stand-in for the Analist_Proj types the mesh-tools plug-in (015) calls: the current document,
// its database with the list of models, a model (a named triangle mesh) and the OBJ export.
// The database holds the models a host puts in Models; LoadModelsFromDb hands out that list.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Analist_Proj
{
    public static class Program
    {
        public static AnpDocument AnpDocument = new AnpDocument();
    }

    public class AnpDocument
    {
        public AnpDatabase Database = new AnpDatabase();
    }

    public class AnpDatabase
    {
        public List<AnpModel> Models = new List<AnpModel>();

        public void LoadModelsFromDb(out List<AnpModel> cModels)
        {
            cModels = new List<AnpModel>(Models);
        }
    }

    public class AnpModel
    {
        public string Name = string.Empty;
        public List<double[]> Vertices = new List<double[]>();   // x y z
        public List<int[]> Faces = new List<int[]>();            // 0-based vertex indices

        public override string ToString()
        {
            return Name;
        }
    }

    public static class AnpOnreRenderExportMng
    {
        /// <summary>
        /// Writes the model's mesh as a Wavefront OBJ file; false when it cannot be written.
        /// csOptions is not used by the stand-in.
        /// </summary>
        public static bool ExportObjFile(string csFileName, AnpModel cModel, string csOptions)
        {
            if (cModel == null || cModel.Vertices.Count == 0)
            {
                return false;
            }
            try
            {
                using (StreamWriter cOut = new StreamWriter(csFileName))
                {
                    cOut.WriteLine("o " + cModel.Name);
                    foreach (double[] v in cModel.Vertices)
                    {
                        cOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "v {0} {1} {2}", v[0], v[1], v[2]));
                    }
                    foreach (int[] f in cModel.Faces)
                    {
                        cOut.WriteLine("f " + string.Join(" ", System.Array.ConvertAll(f, i => (i + 1).ToString(CultureInfo.InvariantCulture))));
                    }
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
