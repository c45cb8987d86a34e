using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Form = System.Windows.Forms.Form;
using RalvoVex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The control jobs that run here with no service locator and no hidden string: the date
    /// picker's day metrics. (The grid's configuration id, the configurator's code pane and the
    /// rich text box's scripts stop at the vault while their controls are built.)
    /// </summary>
    public class ControlJobsTests : IDisposable
    {
        private readonly SinLocalizador sinLocalizador = new SinLocalizador();

        public void Dispose() => sinLocalizador.Dispose();

        // With AskDayMetrics set, DayMetrics is raised once for each day the calendar shows, again
        // when it shows another month, and the days the handler hands back bold are drawn bold.
        [Fact]
        public void CntDatePicker_AsksMetricsForEachShownDayAndBoldsTheDaysHandedBackBold()
        {
            using (var form = new Form())
            {
                var picker = new CntDatePicker();
                form.Controls.Add(picker);
                form.Show();
                Application.DoEvents();
                picker.SetDate(new DateTime(2024, 3, 15));
                ICntDatePicker ipicker = picker;
                var pedidos = new List<DateTime>();
                ipicker.DayMetrics += (s, e) =>
                {
                    pedidos.Add(e.Day);
                    if (e.Day.Day == 10)
                        e.Metrics.Font = new Font(e.Metrics.Font, FontStyle.Bold);
                };

                ipicker.AskDayMetrics = true;
                SelectionRange marzo = picker.GetDisplayRange(false);
                List<DateTime> pedidosMarzo = pedidos.ToList();
                DateTime[] negritasMarzo = picker.BoldedDates;
                pedidos.Clear();
                picker.SetDate(new DateTime(2024, 5, 15));
                SelectionRange mayo = picker.GetDisplayRange(false);

                Assert.Equal(Dias(marzo), pedidosMarzo);
                Assert.Equal(new[] { new DateTime(2024, 3, 10) }, negritasMarzo);
                Assert.Equal(Dias(mayo), pedidos);
                Assert.Equal(new[] { new DateTime(2024, 5, 10) }, picker.BoldedDates);
            }
        }

        // A condition's brackets are dropped pair by pair; a lone bracket left in a quoted value
        // ends that, and the %fin% marker is still cut off.
        [Fact]
        public void ParseCondicion_DropsBracketPairsAndStopsAtALoneBracket()
        {
            string resultado = null;
            var tarea = System.Threading.Tasks.Task.Run(() => resultado = ConexionOcx.ParseCondicion(null, "[Tabla].[Campo] = ']' %fin%"));

            Assert.True(tarea.Wait(TimeSpan.FromSeconds(10)), "ParseCondicion did not end");
            Assert.Equal("Tabla.Campo = ']' ", resultado);
        }

        private static IEnumerable<DateTime> Dias(SelectionRange rango) =>
            Enumerable.Range(0, (rango.End.Date - rango.Start.Date).Days + 1).Select(i => rango.Start.Date.AddDays(i));
    }
}
