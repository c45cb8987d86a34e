/*
 * Declares one record object that, like IColecciones, is also an IItemColeccion and ICapturador.
 * It reaches its fields through Campos, Key, OtrasPropiedades and AsignaClaves and carries Nuevo
 * and Modificado flags. Update, Delete and Refresh come with Before and After events around update
 * and delete; the Before events use delegates nested here that take CancelEventArgs, while the
 * After events are plain EventHandler.
 */
using System;
using System.Data;
using DraviVex;

namespace TorvoDex
{
    public interface IItem : IItemColeccion, ICapturador
    {
        bool CargaObjAdicionales(int cual, IItemColeccion objAdicional = null);
        IItem Add();
        event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Being nested in the interface, this delegate is named IItem.PropertyChangedEventHandler
        /// from other types.
        /// </summary>
        public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs args);

        event BeforeUpdateEventHandler BeforeUpdate;

        public delegate void BeforeUpdateEventHandler(object sender, CancelEventArgs args);

        event EventHandler AfterUpdate;
        event BeforeDeleteEventHandler BeforeDelete;

        public delegate void BeforeDeleteEventHandler(object sender, CancelEventArgs args);

        event EventHandler AfterDelete;
        bool Nuevo { get; set; }
        bool Modificado { get; set; }
        bool UltimoNivel { get; set; }
        bool ObjetosDisp { get; set; }
        string TablaOtra { get; }
        ICampoClave Campos(string campo);
        /// <summary>
        /// Values of the key fields (those the record is looked up by, Where), in order.
        /// </summary>
        Valor[] Key { get; }
        ICampoClaveCollection OtrasPropiedades { get; }          
        IForm Form { get; }
        /// <summary>
        /// nuevo defaults to false, so a call without it sets up the item from the given properties
        /// as an existing record.
        /// </summary>
        void Data(ICapturador padre, ICampoClaveCollection propiedades, bool nuevo = false);
        void Show(IForm propietario = null, bool ventanaNueva = false, bool modal = false);
        void Refresh(bool ignorarPantallaError = true);
        bool Delete(bool verbose = true);
        /// <summary>
        /// mostrarError defaults to false, while Delete's verbose defaults to true, so a bare
        /// Update() and a bare Delete() pass opposite values for showing messages.
        /// </summary>
        bool Update(bool mostrarError = false, bool Refrescar = true);
        void AsignaClaves(ICampoClaveCollection claves);
        void Inicializa(string tipoObjeto, bool nuevo);
        DataView Procesos();
        string LastError { get; }
    }
}
