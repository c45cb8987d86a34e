/*
 * Records the text, start time and duration of the most recent ADO.NET reader command by listening
 * to its event source, and defines an event-args type carrying seven integer ids for a company
 * reconnection. While Activo is true, a BeginExecuteReader event stores the command id and text
 * and starts timing. A matching EndExecuteReader event stops the timing, and a non-matching one
 * clears all stored values. Only one command is held per listener instance.
 */
using System;

using System.Diagnostics.Tracing;

namespace TorvoDex
{
    /// <summary>
    /// All seven ids are set once in the constructor and exposed read-only.
    /// </summary>
    public class ConexionReconectaEmpresaEventArgs : EventArgs
    {
        private readonly int idEmpleado;

        private readonly int idDelegacion;

        private readonly int idEmpresa;

        private readonly int idCalendario;

        private readonly int idDepartamento;

        private readonly int idEjercicio;

        private readonly int idDocSesion;

        public int IdEmpleado => idEmpleado;

        public int IdDelegacion => idDelegacion;

        public int IdEmpresa => idEmpresa;

        public int IdCalendario => idCalendario;

        public int IdDepartamento => idDepartamento;

        public int IdEjercicio => idEjercicio;

        public int IdDocSesion => idDocSesion;

        public ConexionReconectaEmpresaEventArgs(int idEmpleado, int idDelegacion, int idEmpresa, int idCalendario, int idDepartamento, int idEjercicio, int idDocSesion)
        {
            this.idEmpleado = idEmpleado;
            this.idDelegacion = idDelegacion;
            this.idEmpresa = idEmpresa;
            this.idCalendario = idCalendario;
            this.idDepartamento = idDepartamento;
            this.idEjercicio = idEjercicio;
            this.idDocSesion = idDocSesion;
        }
    }


    public class IxnoFen : EventListener
    {
        protected int commandId;

        protected string commandText;

        protected DateTime commandBegin;

        protected DateTime commandEnd;

        /// <summary>
        /// Starts false, so nothing is recorded until it is set; events arriving while it is false
        /// leave the previous values untouched.
        /// </summary>
        private bool activo;

        public bool Activo
        {
            get
            {
                return activo;
            }
            set
            {
                activo = value;
            }
        }

        public string LastCommand => commandText;

        /// <summary>
        /// Gives seconds, for example 1250 ms becomes 1.25; it is 0 while a command is running or
        /// after a reset, because both times are then equal.
        /// </summary>
        public decimal LastDuration => (decimal)(commandEnd - commandBegin).TotalMilliseconds / 1000m;

        public DateTime LastDate => commandBegin;

        protected override void OnEventSourceCreated(EventSource eventSource)
        {
            if (eventSource.Name.Contains("Microsoft-AdoNet-SystemData"))
            {
                // Only sources whose name contains this text are enabled, at Informational level
                // with keyword mask 1.
                EnableEvents(eventSource, EventLevel.Informational, (EventKeywords)1L);
            }
        }

        protected override void OnEventWritten(EventWrittenEventArgs eventData)
        {
            if (activo)
            {
                if (eventData.EventName == "BeginExecuteReader")
                {
                    // Setting the end time equal to the start time means a command still running
                    // reports a duration of zero rather than one carried over from the previous
                    // command.
                    // The event arguments carry no time stamp, so the time the event arrives is used.
                    commandBegin = DateTime.Now;
                    commandEnd = commandBegin;
                    // Payload slots 0 and 3 are cast to int and string, so a payload of another
                    // shape throws here.
                    commandId = (int)eventData.Payload[0];
                    commandText = (string)eventData.Payload[3];
                }
                else if (eventData.EventName == "EndExecuteReader")
                {
                    // An end event for a different command id, for example from overlapping
                    // readers, discards everything, leaving LastCommand empty and LastDuration 0.
                    if ((int)eventData.Payload[0] == commandId)
                    {
                        commandEnd = DateTime.Now;
                    }
                    else
                    {
                        commandId = 0;
                        commandText = "";
                        commandBegin = default(DateTime);
                        commandEnd = default(DateTime);
                    }
                }
            }
        }
    }
}
