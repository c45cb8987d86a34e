/*
 * Holds one column of a record: its current and previous values for change tracking, metadata
 * flags read by callers, and a default value resolved lazily. Values, Update and Restore move data
 * between the current and previous slots, and Modificado compares those slots. A configured
 * default is parsed on assignment when it is an integer literal, a marked literal or a user token.
 * Anything else is resolved by querying the connection the first time Default is read. If that
 * query returns a date, it is repeated on every later read. Duplica copies all of this, including
 * the resolved default state, and shares the same connection.
 */
using System;
using LorlaRo;
using DraviVex;
using TorvoDex;

namespace Fields
{
    class KeyField : ICampoClave
    {
        #region Privados

        /// <summary>
        /// The current value and both defaults start as the empty value rather than null;
        /// previousValue stays null until Values, Previous, Datos or Update assigns it.
        /// </summary>
        private Valor currentValue = (Valor)ValorEmpty.Value;
        private Valor previousValue;
        private Valor configDefault = (Valor)ValorEmpty.Value;
        private Valor calculatedDefault = (Valor)ValorEmpty.Value;
        /// <summary>
        /// True once calculatedDefault holds a resolved value, either parsed in the Default setter
        /// or fetched by the getter's first query.
        /// </summary>
        private bool defaultCalculated;
        /// <summary>
        /// Set when the first query result is a date; the getter then queries again on every read
        /// so the default stays current.
        /// </summary>
        private bool defaultReloads;
        private EICampoTipo fieldType;
        /// <summary>
        /// Used only to resolve defaults, by querying the configured expression or reading
        /// UsuarioActual.
        /// </summary>
        private readonly IConexion connection;
        private string key;
        private bool isWhere;
        private bool updatable;
        private int length;
        private bool ignore;
        private bool noReloadable;

        #endregion

        #region Constructores

        public KeyField(IConexion conexion)
        {
            connection = conexion;
        }

        #endregion

        #region ICampoClave

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public bool Where
        {
            get { return isWhere; }
            set { isWhere = value; }
        }

        public bool Updatable
        {
            get { return updatable; }
            set { updatable = value; }
        }

        public int Length
        {
            get { return length; }
            set { length = value; }
        }

        public bool Ignorar
        {
            get { return ignore; }
            set { ignore = value; }
        }

        public Valor Value
        {
            get { return currentValue; }
            set { currentValue = value; }
        }

        /// <summary>
        /// Write-only; assigning both slots at once makes Modificado false right after a load.
        /// </summary>
        public Valor Values
        {
            set
            {
                currentValue = value;
                previousValue = value;
            }
        }

        public Valor Default
        {
            get
            {
                // A blank configured default skips all queries and returns whatever
                // calculatedDefault holds, which is the empty value unless SetDefaultState or an
                // earlier setter changed it.
                if (!CUtil.IsBlank(configDefault))
                {
                    if (!defaultCalculated)
                    {
                        // No hemos comprobado su valor. Calcularlo
                        calculatedDefault = connection.DameValorCampo(string.Format(ResourceStrings.jY(), configDefault), new Valor[0], null);
                        if (DraviVex.VBA.Information.IsDate(calculatedDefault)) defaultReloads = true;
                        defaultCalculated = true;
                    }
                    else
                    {
                        if (defaultReloads)
                        {
                            // On a reload, a date-valued configured default is formatted with
                            // ToSqlString before it goes into the query text; other values use
                            // their plain string form.
                            if (configDefault.IsDate())
                            {
                                calculatedDefault = connection.DameValorCampo(string.Format(ResourceStrings.jY(), configDefault.ToSqlString()), null);
                            }
                            else
                            {
                                calculatedDefault = connection.DameValorCampo(string.Format(ResourceStrings.jY(), configDefault), null);
                            }
                        }
                    }
                }
                return calculatedDefault;
            }
            set
            {
                // The raw value is stored first and blank values stop here. Strings that match no
                // branch below leave the calculated state as it was, so one not yet calculated is
                // later resolved by the getter.
                configDefault = value;
                if (configDefault.IsBlank())
                {
                    return;
                }

                // Trims every leading '(' and every trailing ')', so a value such as ((0)) becomes
                // 0 before the checks below.
                string valor = configDefault.ToString().TrimStart(Convert.ToChar("(")).TrimEnd(Convert.ToChar(")"));
                // Integer literals are converted to the field's type, so FieldType must be set
                // before Default is assigned; for a boolean, 0 gives false and any other integer
                // gives true, and unlisted types throw.
                if (System.Int32.TryParse(valor, out _))
                {
                    defaultCalculated = true;
                    switch (fieldType)
                    {
                        case EICampoTipo.ETipoNumeroEntero:
                            calculatedDefault = (Valor)Convert.ToInt32(valor);
                            break;
                        case EICampoTipo.ETipoNumeroDecimal:
                            calculatedDefault = (Valor)Convert.ToDecimal(valor);
                            break;
                        case EICampoTipo.ETipoBooleano:
                            calculatedDefault = (Valor)Convert.ToBoolean(Convert.ToInt32(valor));
                            break;
                        case EICampoTipo.ETipoString: // No deberia llegar aqui pero a ver...
                            calculatedDefault = (Valor)valor;
                            break;
                        default:
                            throw new InvalidOperationException(ResourceStrings.jy());
                    }
                }
                else if (valor.StartsWith(ResourceStrings.O()) && valor.EndsWith(ResourceStrings.O()))
                {
                    defaultCalculated = true;
                    calculatedDefault = (Valor)valor.Substring(1, valor.Length - 2);
                }
                else if (!valor.Equals(ResourceStrings.jZ(), StringComparison.OrdinalIgnoreCase) && valor.Equals(ResourceStrings.jz(), StringComparison.OrdinalIgnoreCase))
                {
                    defaultCalculated = true;
                    calculatedDefault = (Valor)connection.UsuarioActual;
                }
            }
        }

        public Valor Previous
        {
            get { return previousValue; }
            set { previousValue = value; }
        }

        public bool Modificado
        {
            get
            {
                // Two values that both convert to null or empty strings count as unchanged, even
                // when they are different Valor instances.
                if (String.IsNullOrEmpty((string)currentValue) && String.IsNullOrEmpty((string)previousValue)) return false;
                return !currentValue.Equals(previousValue);
            }
        }

        public EICampoTipo FieldType
        {
            get { return fieldType; }
            set { fieldType = value; }
        }

        public string StrValue
        {
            get { return currentValue.ToSqlString(); }
        }

        public Valor ConfigDefault
        {
            get { return configDefault; }
        }

        public bool DefaultRecarga
        {
            get { return defaultReloads; }
        }

        public bool NoRecargable
        {
            get { return noReloadable; }
            set { this.noReloadable = value; }
        }

        /// <summary>
        /// Bulk initialisation that writes the fields directly, so the configured default is not
        /// parsed here as it is when Default is assigned. Null arguments and a DBNull default
        /// become the empty value.
        /// </summary>
        public void Datos(string nombre = null, bool clave = false, Valor value = null, Valor defaultValue = null, Valor previous = null, bool actualizable = false, int longitud = 0, EICampoTipo tipo = EICampoTipo.ETipoNinguno, bool ignora = false)
        {
            Key = nombre;
            Where = clave;
            currentValue = value is null ? (Valor)ValorEmpty.Value : value;
            previousValue = previous is null ? (Valor)ValorEmpty.Value : previous;
            configDefault = defaultValue is null || defaultValue == (Valor)DBNull.Value ? (Valor)ValorEmpty.Value : defaultValue;
            Updatable = actualizable;
            Length = longitud;
            FieldType = tipo;
            Ignorar = ignora;
        }

        /// <summary>
        /// Returns an independent KeyField that shares this instance's connection.
        /// </summary>
        public ICampoClave Duplica()
        {
            // The configured default is copied directly, so the Default setter does not parse it
            // again.
            var nuevo = new KeyField(connection)
            {
                Key = Key,
                Where = Where,
                Value = currentValue,
                FieldType = FieldType,
                configDefault = configDefault,
                Previous = previousValue,
                Updatable = Updatable,
                Ignorar = Ignorar,
                Length = Length,
            };

            // The source's resolved default state is copied as well. The copy then needs no query
            // of its own.
            nuevo.SetDefaultState(defaultCalculated, defaultReloads, calculatedDefault);

            return nuevo;

        }

        /// <summary>
        /// Undoes edits by copying the previous value back into the current one.
        /// </summary>
        public void Restore()
        {
            currentValue = previousValue;
        }

        /// <summary>
        /// Commits the current value as the new baseline, so Modificado reports false afterwards.
        /// </summary>
        public void Update()
        {
            previousValue = currentValue;
        }

        /// <summary>
        /// Overwrites the default-resolution state directly, bypassing parsing and queries; Duplica
        /// uses it to carry a resolved default over to the copy.
        /// </summary>
        public void SetDefaultState(bool calculado, bool defaultRecarga, Valor defaultvalue)
        {
            defaultCalculated = calculado;
            defaultReloads = defaultRecarga;
            calculatedDefault = defaultvalue;
        }

        #endregion
    }
}
