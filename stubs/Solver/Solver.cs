// Stand-in for the hydrodynamic model's solver program (a Windows engine outside this code base; the
// run forms start it through the batch files they write). It is run in a model folder, as the batch
// files do, and reads what the program's writers put there:
//   EFDC.INP  the master input cards: title (C1), restart switches (C2, C3), time steps (C8),
//             timing (C9), grid size (C9A) and layers (C9B), each card's data under its label line;
//   msm.tmp   the cell map (the model numbers its cells row by row from the bottom row);
//   mcm.inp   each cell's I J DX DY depth bottom roughness;
//   DZG.INP   (optional) each cell's bottom layer;
//   SHOW.INP  (optional) the cell shown on the screen and the steps between two screen lines;
//   SALT.INP, TEMP.INP  the initial salinity and temperature of each cell's layers, read when the
//             transport switches (C7) have them on;
//   restart\<file>  a restart file of an earlier run, for a continuation (ISRESTI 1, ICONTINUE 1).
// It runs the model's time in its time steps: the water surface relaxes towards one level, each cell
// exchanging volume with its neighbours in proportion to their surface difference (the volume is
// kept), and the exchange gives the velocities through the cells' faces (the same in every layer). It writes the run log
// (STDOUT.txt and the screen), the water depth, velocity and water-column results (EE_WS.OUT,
// EE_VEL.OUT and EE_WC.OUT, version 8400 layouts, 24 records a reference period and the start; the
// water column carries each cell's salinity and temperature as their initial values give them, no
// bed shear) and, when restart output is asked for
// (ISRESTO), restart\SST_<n>.rst, and ends with exit code 0 (1 when the input can't be read).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

static class Solver
{
    const int Version = 8400;
    const int RecordsPerPeriod = 24;
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static StreamWriter log;

    class Cell { public int I, J, KL = 1; public double DX, DY, H, B, U, V; public double[][] C; public Cell N, S, E, W; }

    static int Main(string[] args)
    {
        string folder = Directory.GetCurrentDirectory();
        try
        {
            using (log = new StreamWriter(Path.Combine(folder, "STDOUT.txt")))
                return Run(folder, args);
        }
        catch (Exception e)
        {
            Console.WriteLine("*** ERROR: " + e.Message);
            return 1;
        }
    }

    static void Say(string format, params object[] args)
    {
        string s = string.Format(Inv, format, args);
        Console.WriteLine(s);
        log.WriteLine(s);
        log.Flush();
    }

    static int Run(string folder, string[] args)
    {
        Say("Model solver stand-in: {0}", string.Join(" ", args));
        string master = Path.Combine(folder, "EFDC.INP");
        if (!File.Exists(master)) { Say("*** ERROR: no master input file {0}", master); return 1; }
        var cards = ReadCards(master);
        string title = cards.ContainsKey("C1") ? cards["C1"][0] : "";
        double[] c2 = Numbers(cards, "C2"), c8 = Numbers(cards, "C8"), c9 = Numbers(cards, "C9"), c9b = Numbers(cards, "C9B");
        int ntc = (int)Get(c8, 0, 1), ntsptc = Math.Max(1, (int)Get(c8, 1, 24));
        double tcon = Get(c9, 0, 86400), tbegin = Get(c9, 1, 0), tref = Get(c9, 2, 86400);
        int kc = Math.Max(1, (int)Get(c9b, 0, 1));
        int isresti = (int)Get(c2, 0, 0), isresto = (int)Get(c2, 1, 0), icontinue = (int)Get(c2, 9, 0);
        // The transport switches (C7 rows 1 and 2: salinity, temperature) and their initial values.
        List<string> c7 = cards.ContainsKey("C7") ? cards["C7"] : new List<string>();
        bool[] on = new[] { 1, 2 }.Select(r => r < c7.Count && Get(Numbers(new[] { c7[r] }), 0, 0) > 0).ToArray();
        Say("Run title: {0}", title);

        List<Cell> cells = ReadCells(folder, out int ic, out int jc);
        if (cells == null || cells.Count == 0) { Say("*** ERROR: no cells in the cell map and cell table"); return 1; }
        int cell3D = cells.Sum(c => kc - c.KL + 1);
        Say("Grid: IC {0}, JC {1}, {2} cells, {3} layers", ic, jc, cells.Count, kc);
        string[] icFiles = { "SALT.INP", "TEMP.INP" };
        foreach (Cell c in cells) c.C = new double[2][];
        for (int n = 0; n < 2; n++)
            if (on[n]) ReadInitial(Path.Combine(folder, icFiles[n]), n, cells, kc);

        double time = tbegin * tcon;   // seconds from the base date
        if (isresti == 1 && icontinue == 1 && cards.ContainsKey("C3") && cards["C3"].Count > 1)
            time = ReadRestart(Path.Combine(folder, "restart", cards["C3"][1].Trim()), cells, time);

        // The program writes the show file's name in lower case.
        string showFile = new[] { "SHOW.INP", "show.inp" }.Select(f => Path.Combine(folder, f)).FirstOrDefault(File.Exists);
        double[] show = Numbers(showFile != null ? File.ReadAllLines(showFile) : new string[0]);
        int nshowr = Math.Max(1, (int)Get(show, 1, ntsptc));
        Cell shown = cells.FirstOrDefault(c => c.I == (int)Get(show, 2, 0) && c.J == (int)Get(show, 3, 0)) ?? cells[0];

        double dt = tref / ntsptc;
        int steps = ntc * ntsptc, perRecord = Math.Max(1, ntsptc / RecordsPerPeriod);
        // The share of a surface difference a face passes on in one step: an hour's relaxation,
        // never more than a fifth a step (four faces keep it stable).
        double share = Math.Min(0.2, dt / 3600.0);
        Say("Time: begin {0} s, {1} steps of {2} s", time, steps, dt);

        using (var ws = new BinaryWriter(File.Create(Path.Combine(folder, "EE_WS.OUT"))))
        using (var vel = new BinaryWriter(File.Create(Path.Combine(folder, "EE_VEL.OUT"))))
        using (var wc = new BinaryWriter(File.Create(Path.Combine(folder, "EE_WC.OUT"))))
        {
            WriteHeaders(ws, vel, cells, ic, jc, kc, cell3D);
            WriteHeaderWC(wc, cells, ic, jc, kc, cell3D, on);
            WriteRecord(ws, vel, cells, kc, 0, time, dt);
            WriteRecordWC(wc, cells, kc, time, on);
            for (int n = 1; n <= steps; n++)
            {
                Step(cells, share, dt);
                time += dt;
                if (n % perRecord == 0 || n == steps) { WriteRecord(ws, vel, cells, kc, n, time, dt); WriteRecordWC(wc, cells, kc, time, on); }
                if (n % nshowr == 0 || n * 10 / steps != (n - 1) * 10 / steps)
                    Say("N={0,8}  TIME={1,12:0.0000} days  {2}%  H({3},{4})={5:0.0000}", n, time / 86400.0, 100 * n / steps, shown.I, shown.J, shown.H);
                if (isresto > 0 && n % (isresto * ntsptc) == 0 && n != steps) WriteRestart(folder, cells, n, time);
            }
        }
        if (isresto != 0) WriteRestart(folder, cells, steps, time);
        Say("Normal end of the model run: {0} steps, {1:0.0000} days", steps, time / 86400.0);
        return 0;
    }

    // The cards of the master file: a card's label line follows a "!" line and a "C" line; its data
    // are the lines after the label up to the next comment line.
    static Dictionary<string, List<string>> ReadCards(string file)
    {
        var cards = new Dictionary<string, List<string>>();
        string[] lines = File.ReadAllLines(file);
        for (int i = 2; i < lines.Length; i++)
        {
            if (lines[i - 2].Trim() != "!" || lines[i - 1].Trim() != "C") continue;
            string label = lines[i].Trim().Split(' ')[0];
            var data = new List<string>();
            for (int k = i + 1; k < lines.Length && (lines[k].Length == 0 || !IsComment(lines[k][0])); k++)
                data.Add(lines[k]);
            if (!cards.ContainsKey(label)) cards[label] = data;
        }
        return cards;
    }

    static bool IsComment(char c) { return "Cc*#!;".IndexOf(c) >= 0; }

    static double[] Numbers(Dictionary<string, List<string>> cards, string card)
    {
        return cards.ContainsKey(card) && cards[card].Count > 0 ? Numbers(new[] { cards[card][0] }) : new double[0];
    }

    // The numbers of the first line that is no comment. The cards' fixed-width fields may touch
    // ("8.640000E+0040.000000E+000"): an exponent has its sign and three digits.
    static double[] Numbers(string[] lines)
    {
        foreach (string line in lines)
        {
            if (line.Trim().Length == 0 || IsComment(line.TrimStart()[0])) continue;
            return Regex.Matches(line, @"[-+]?(?:\d+\.\d*|\.\d+|\d+)(?:[Ee][-+]\d{3}|[Ee][-+]\d{1,2}(?!\d))?").Cast<Match>()
                .Select(m => double.Parse(m.Value, NumberStyles.Float, Inv)).ToArray();
        }
        return new double[0];
    }

    static double Get(double[] values, int i, double fallback)
    {
        return i < values.Length && !double.IsNaN(values[i]) ? values[i] : fallback;
    }

    static List<Cell> ReadCells(string folder, out int ic, out int jc)
    {
        ic = jc = 0;
        var rows = new Dictionary<int, string>();
        foreach (string line in File.ReadAllLines(Path.Combine(folder, "msm.tmp")))
        {
            if (line.Length == 0 || IsComment(line[0])) continue;
            string[] parts = Regex.Split(line.Trim(), @"\s+");
            if (parts.Length < 2 || !int.TryParse(parts[0], out int row)) continue;
            rows[row] = (rows.ContainsKey(row) ? rows[row] : "") + parts[1];
            jc = Math.Max(jc, row);
            ic = Math.Max(ic, rows[row].Length);
        }
        var cells = new List<Cell>();
        var map = new Dictionary<long, Cell>();
        for (int j = 1; j <= jc; j++)
            for (int i = 1; rows.ContainsKey(j) && i <= rows[j].Length; i++)
                if (rows[j][i - 1] >= '1' && rows[j][i - 1] <= '8')
                {
                    var c = new Cell { I = i, J = j };
                    cells.Add(c);
                    map[(long)i << 32 | (uint)j] = c;
                }
        Func<int, int, Cell> at = (i, j) => map.TryGetValue((long)i << 32 | (uint)j, out Cell c) ? c : null;
        foreach (string line in File.ReadAllLines(Path.Combine(folder, "mcm.inp")))
        {
            if (line.Length == 0 || IsComment(line[0])) continue;
            double[] v = Numbers(new[] { line });
            Cell c = v.Length > 6 ? at((int)v[0], (int)v[1]) : null;
            if (c == null) continue;
            c.DX = v[2]; c.DY = v[3]; c.H = Math.Max(0, v[4]); c.B = v[5];
        }
        string dzg = Path.Combine(folder, "DZG.INP");
        if (File.Exists(dzg))
            foreach (string line in File.ReadAllLines(dzg))
            {
                if (line.Length == 0 || IsComment(line[0])) continue;
                double[] v = Numbers(new[] { line });
                Cell c = v.Length > 2 ? at((int)v[0], (int)v[1]) : null;
                if (c != null) c.KL = Math.Max(1, (int)v[2]);
            }
        foreach (Cell c in cells)
        {
            c.N = at(c.I, c.J + 1); c.S = at(c.I, c.J - 1); c.E = at(c.I + 1, c.J); c.W = at(c.I - 1, c.J);
        }
        return cells;
    }

    // One step: the volume each east and north face passes on, then the new depths; a cell can't
    // give more than it holds. A cell's U and V are the velocities through its west and south faces
    // (eastwards and northwards), as the velocity results hold them.
    static void Step(List<Cell> cells, double share, double dt)
    {
        var dv = new double[cells.Count];
        var index = new Dictionary<Cell, int>();
        for (int n = 0; n < cells.Count; n++) { index[cells[n]] = n; cells[n].U = cells[n].V = 0; }
        for (int n = 0; n < cells.Count; n++)
        {
            Cell c = cells[n];
            foreach (Cell o in new[] { c.E, c.N })
            {
                if (o == null) continue;
                double area = Math.Min(c.DX * c.DY, o.DX * o.DY);
                double q = share * area * ((c.B + c.H) - (o.B + o.H));   // from c to o
                q = q > 0 ? Math.Min(q, c.H * c.DX * c.DY / 4) : Math.Max(q, -o.H * o.DX * o.DY / 4);
                dv[n] -= q;
                dv[index[o]] += q;
                double h = Math.Max(1e-3, (c.H + o.H) / 2);
                if (o == c.E) o.U = q / dt / (h * c.DY); else o.V = q / dt / (h * c.DX);
            }
        }
        for (int n = 0; n < cells.Count; n++)
            cells[n].H = Math.Max(0, cells[n].H + dv[n] / (cells[n].DX * cells[n].DY));
    }

    static void WriteHeaders(BinaryWriter ws, BinaryWriter vel, List<Cell> cells, int ic, int jc, int kc, int cell3D)
    {
        int lc = cells.Count;
        foreach (int v in new[] { Version, 24, 20 + 4 * lc, ic, jc, lc }) ws.Write(v);
        int velHeader = 36 + 16 * (lc + 3);
        foreach (int v in new[] { Version, velHeader, 16 + 12 * cell3D, 0, cell3D, ic, jc, kc, lc }) vel.Write(v);
        // The open boundary factors of the east, west, south and north faces: 1, none is reduced.
        for (int n = 0; n < 4 * (lc + 3); n++) vel.Write(1f);
    }

    static void WriteRecord(BinaryWriter ws, BinaryWriter vel, List<Cell> cells, int kc, int n, double time, double dt)
    {
        double days = time / 86400.0;
        ws.Write(n); ws.Write(days); ws.Write((float)dt); ws.Write(1);
        foreach (Cell c in cells) ws.Write((float)c.H);
        vel.Write(n); vel.Write(days); vel.Write(0);
        foreach (Func<Cell, double> part in new Func<Cell, double>[] { c => c.U, c => c.V, c => 0 })
            foreach (Cell c in cells)
                for (int k = c.KL; k <= kc; k++) vel.Write((float)part(c));
        ws.Flush(); vel.Flush();
    }

    // An initial-condition file as the program writes it: a line a cell, "LCT=.., I=.., J=.. !"
    // then its values from the bottom layer up.
    static void ReadInitial(string file, int n, List<Cell> cells, int kc)
    {
        if (!File.Exists(file)) { Say("*** WARNING: initial condition file {0} not found, 0 everywhere", file); }
        var map = cells.ToDictionary(c => (long)c.I << 32 | (uint)c.J);
        foreach (Cell c in cells) c.C[n] = new double[kc];
        foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
        {
            Match m = Regex.Match(line, @"\bI=\s*(\d+),\s*J=\s*(\d+)\s*!(.*)");
            if (!m.Success || !map.TryGetValue((long)int.Parse(m.Groups[1].Value) << 32 | uint.Parse(m.Groups[2].Value), out Cell c)) continue;
            double[] v = Numbers(new[] { m.Groups[3].Value });
            for (int k = 0; k < kc && k < v.Length; k++) c.C[n][k] = v[k];
        }
    }

    // The water-column results, version 8400 layout: a header of the grid and of what is
    // transported, then a record a time: its time in days, the bed shear (the stand-in has no bed
    // friction: 0), and for salinity and temperature when on each cell's layers from its bottom
    // layer up.
    static void WriteHeaderWC(BinaryWriter wc, List<Cell> cells, int ic, int jc, int kc, int cell3D, bool[] on)
    {
        int block = 8 + 4 * (cells.Count + on.Count(x => x) * cell3D);
        foreach (int v in new[] { Version, 28 * 4, block, 0, cell3D, ic, jc, kc, 0, cells.Count }) wc.Write(v);
        foreach (bool t in on.Concat(new bool[5])) wc.Write(t ? 1 : 0);
        // Sediment classes (cohesive, sand), toxics, waves, bed stress, bed model, bed load: none.
        for (int n = 0; n < 7; n++) wc.Write(0);
        wc.Write(0f);   // bed heat exchange: none
        for (int n = 0; n < 3; n++) wc.Write(0);   // evaporation, groundwater, ice: none
    }

    static void WriteRecordWC(BinaryWriter wc, List<Cell> cells, int kc, double time, bool[] on)
    {
        wc.Write(time / 86400.0);
        foreach (Cell c in cells) wc.Write(0f);
        for (int n = 0; n < 2; n++)
            if (on[n])
                foreach (Cell c in cells)
                    for (int k = c.KL; k <= kc; k++) wc.Write((float)c.C[n][k - 1]);
        wc.Flush();
    }

    static void WriteRestart(string folder, List<Cell> cells, int n, double time)
    {
        string dir = Path.Combine(folder, "restart");
        Directory.CreateDirectory(dir);
        string file = Path.Combine(dir, string.Format(Inv, "SST_{0}.rst", n));
        using (var sw = new StreamWriter(file))
        {
            sw.WriteLine("C restart of the model solver stand-in: L I J depth bottom");
            sw.WriteLine(string.Format(Inv, "SST,{0},{1}", time / 86400.0, Version));
            for (int l = 0; l < cells.Count; l++)
                sw.WriteLine(string.Format(Inv, "{0},{1},{2},{3},{4}", l + 1, cells[l].I, cells[l].J, cells[l].H, cells[l].B));
        }
        Say("Restart written: {0}", file);
    }

    // A continuation starts from a restart file's time and depths.
    static double ReadRestart(string file, List<Cell> cells, double time)
    {
        if (!File.Exists(file)) { Say("*** WARNING: restart file {0} not found, cold start", file); return time; }
        foreach (string line in File.ReadAllLines(file))
        {
            if (line.Length == 0 || IsComment(line[0])) continue;
            string[] f = line.Split(',');
            if (f[0] == "SST") { time = double.Parse(f[1], Inv) * 86400.0; continue; }
            if (f.Length > 3 && int.TryParse(f[0], out int l) && l >= 1 && l <= cells.Count)
                cells[l - 1].H = double.Parse(f[3], Inv);
        }
        Say("Continuation from {0}", file);
        return time;
    }
}
