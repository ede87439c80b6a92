// Stand-in for the online data services (gridded ocean and weather data sets) that the program's
// OnlineDataSet downloads from: a small HTTP server on this machine that answers their requests in
// the ASCII grid form they read, from a data file it is given.
//
//   mono OnlineDataServer.exe DATAFILE [PORT]      (serves http://localhost:PORT/, default 8642)
//
// Requests (the part after '?'; the path is not looked at):
//   NAME                           an axis: "NAME[n]" then its n values on one line
//   VAR[t1:1:t2][y1:1:y2][x1:1:x2] a variable's values over index ranges (the time range only when
//   VAR[y1:1:y2][x1:1:x2]           the variable has a time axis): "VAR.VAR[nt][ny][nx]", then one
//                                   line a row "[k][j], v, v, ...", then the axes' values
// Data file: '#' comment lines, then
//   axis NAME: v1, v2, ...         (ascending; the variables' axes)
//   var NAME AXIS...: values        (AXIS... slowest first, e.g. "var zeta time y x"; the values,
//                                    separated by commas, spaces or new lines, follow in that order)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace OnlineDataStandIn
{
    public sealed class OnlineDataServer : IDisposable
    {
        readonly Dictionary<string, double[]> axes = new Dictionary<string, double[]>();
        readonly Dictionary<string, string[]> dims = new Dictionary<string, string[]>();
        readonly Dictionary<string, double[]> values = new Dictionary<string, double[]>();
        readonly HttpListener listener = new HttpListener();
        readonly Thread thread;

        /// <summary>The address to put in a data set's Server setting.</summary>
        public string Url { get; private set; }
        /// <summary>The queries answered, in order.</summary>
        public List<string> Requests { get; } = new List<string>();

        public OnlineDataServer(string dataFile, int port)
        {
            Read(dataFile);
            Url = string.Format("http://localhost:{0}/", port);
            listener.Prefixes.Add(Url);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: OnlineDataServer DATAFILE [PORT]");
                Environment.Exit(2);
            }
            using (var server = new OnlineDataServer(args[0], args.Length > 1 ? int.Parse(args[1]) : 8642))
            {
                Console.WriteLine("Serving {0} at {1}", args[0], server.Url);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        void Read(string file)
        {
            string text = string.Join("\n", File.ReadAllLines(file).Where(l => !l.TrimStart().StartsWith("#")));
            // Each entry starts with "axis" or "var" at the beginning of a line.
            var entries = System.Text.RegularExpressions.Regex.Split(text, @"(?m)^(?=\s*(?:axis|var)\s)");
            foreach (string entry in entries.Where(e => e.Trim().Length > 0))
            {
                int colon = entry.IndexOf(':');
                if (colon < 0) throw new FormatException("no ':' in " + entry.Trim());
                string[] head = entry.Substring(0, colon).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                double[] data = entry.Substring(colon + 1).Split(new[] { ',', ' ', '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                if (head[0] == "axis") axes[head[1]] = data;
                else
                {
                    dims[head[1]] = head.Skip(2).ToArray();
                    values[head[1]] = data;
                }
            }
            foreach (var v in dims)
            {
                int size = v.Value.Aggregate(1, (n, a) => n * axes[a].Length);
                if (values[v.Key].Length != size)
                    throw new FormatException(string.Format("variable {0} holds {1} values, its axes {2}", v.Key, values[v.Key].Length, size));
            }
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                string query = Uri.UnescapeDataString(context.Request.Url.Query.TrimStart('?'));
                lock (Requests) Requests.Add(query);
                string answer;
                int status = 200;
                try { answer = Answer(query); }
                catch (Exception ex) { answer = "Error { message = \"" + ex.Message + "\"; }"; status = 400; }
                byte[] bytes = Encoding.ASCII.GetBytes(answer);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/plain";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>The ASCII answer to one query.</summary>
        public string Answer(string query)
        {
            var sb = new StringBuilder("Dataset: stand-in\n");
            int bracket = query.IndexOf('[');
            string name = bracket < 0 ? query : query.Substring(0, bracket);
            if (bracket < 0)
            {
                double[] axis;
                if (!axes.TryGetValue(name, out axis)) throw new ArgumentException("no axis " + name);
                sb.AppendFormat("{0}[{1}]\n{2}\n", name, axis.Length, Join(axis));
                return sb.ToString();
            }
            string[] vd;
            if (!dims.TryGetValue(name, out vd)) throw new ArgumentException("no variable " + name);
            var ranges = query.Substring(bracket).Split(new[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(r => r.Split(':').Select(p => (int)Math.Floor(double.Parse(p, CultureInfo.InvariantCulture))).ToArray()).ToList();
            if (ranges.Count != vd.Length) throw new ArgumentException(string.Format("{0} takes {1} index ranges", name, vd.Length));
            // Each range is first:stride:last, clipped to its axis.
            var index = new List<int[]>();
            for (int d = 0; d < vd.Length; d++)
            {
                int n = axes[vd[d]].Length, first = Math.Max(0, ranges[d][0]), stride = Math.Max(1, ranges[d][1]), last = Math.Min(n - 1, ranges[d][ranges[d].Length - 1]);
                var list = new List<int>();
                for (int i = first; i <= last; i += stride) list.Add(i);
                index.Add(list.ToArray());
            }
            double[] data = values[name];
            sb.AppendFormat("{0}.{0}{1}\n", name, string.Concat(index.Select(i => "[" + i.Length + "]")));
            // Rows run over every dimension but the last, which is the row's values.
            int rank = vd.Length;
            var counter = new int[rank - 1];
            int rows = index.Take(rank - 1).Aggregate(1, (n, i) => n * i.Length);
            for (int r = 0; r < rows; r++)
            {
                int rem = r;
                for (int d = rank - 2; d >= 0; d--) { counter[d] = rem % index[d].Length; rem /= index[d].Length; }
                sb.Append(string.Concat(counter.Select(c => "[" + c + "]")));
                foreach (int x in index[rank - 1])
                {
                    int flat = 0;
                    for (int d = 0; d < rank; d++)
                        flat = flat * axes[vd[d]].Length + (d < rank - 1 ? index[d][counter[d]] : x);
                    sb.Append(", ").Append(data[flat].ToString("R", CultureInfo.InvariantCulture));
                }
                sb.Append('\n');
            }
            for (int d = 0; d < rank; d++)
                sb.AppendFormat("\n{0}.{1}[{2}]\n{3}\n", name, vd[d], index[d].Length, Join(index[d].Select(i => axes[vd[d]][i])));
            return sb.ToString();
        }

        static string Join(IEnumerable<double> v)
        {
            return string.Join(", ", v.Select(x => x.ToString("R", CultureInfo.InvariantCulture)));
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
