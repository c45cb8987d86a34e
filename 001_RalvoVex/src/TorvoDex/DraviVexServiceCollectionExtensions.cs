/*
 * Registers interface-to-class mappings in a Microsoft dependency injection collection.
 * AddDraviVexServices adds a fixed list, while AddAhoraERPServices scans DLLs in the executing
 * assembly's folder in parallel and registers each exported class against every qualifying
 * interface it implements. Scanned pairs are gathered in a ConcurrentBag and written to the
 * collection only after the parallel loop ends. When a service type is registered more than once,
 * resolving a single instance returns the last registration, so the order in which the two methods
 * are called decides which class wins.
 */
using Renravia.ADO;
using Renravia.CrystalReports;
using Renravia.Excel;
using Renravia.Outlook;
using Renravia.PowerPoint;
using Renravia.Word;
using DraviVex;
using DraviVex.VB;
using DraviVex.VBScript;
using AhoraDispositivos;
using RalvoVex;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Concurrent;
using System.Reflection;

namespace TorvoDex
{
	public static class DraviVexServiceCollectionExtensions
	{
		public static IServiceCollection AddDraviVexServices(this IServiceCollection services)
		{
			// Adding the IServiceCollection itself.
			services.AddSingleton<IServiceCollection>(services);

			//Primarios
			services.AddSingleton<IConexion, Conexion>();
			// Each singleton is created once per provider and shared by every consumer, so any
			// state it holds is shared too.
			services.AddSingleton<IObjetos, Objetos>();
			services.AddSingleton<ITracer, Tracer>();
			services.AddSingleton<IDbContextERP, DbContextERP>();
			services.AddSingleton<ISesion, B.F>();
			services.AddSingleton<IScreen, CScreen>();
			services.AddSingleton<IAhoraAPI, AhoraAPI>();

			//Transient
			services.AddTransient<ICRecursos, CRecursos>();
			// Transient registrations give a new instance on every resolution.
			services.AddTransient<IRegExp, RegExp>();
			services.AddTransient<IFrmLogin, FrmLogin>();
			services.AddTransient<IFrmMenu, FrmMenu>();
			services.AddTransient<IFrmConsola, FrmConsola>();
			services.AddTransient<ICampoClave, Fields.KeyField>();
			services.AddTransient<IRecordSetCampo, RecordSetCampo>();
			services.AddTransient<IRecordSetCampos, B.RecordSetCampos>();
			services.AddTransient<IRecordSet, RecordSet>();
			services.AddTransient<IXArrayDB, DataAccess.XArrayDB>();
			services.AddTransient<IEnlaceDepurador, clsEnlaceDepurador>();
			services.AddTransient<IConexionCarga, ConexionCarga>();
			services.AddTransient<IForm, RalvoVex.Form>();
			services.AddTransient<IObEntorno, ObEntorno>();
			services.AddTransient<IItem, Item>();
			services.AddTransient<IObjeto, Objeto>();
			services.AddTransient<IColecciones, Colecciones>();
			services.AddTransient<IDiccionario, Diccionario>();
			services.AddTransient<ICapturador, Internos.CapturadorInterno>();
			services.AddTransient<IPrinter, DraviVex.PrinterAhora.CPrinter>();
			services.AddTransient<IApp, CApp>();
			services.AddTransient<IAhoraTool, AhoraTool>();
			services.AddTransient<ICntScriptControl, CntScriptControl>();
			services.AddTransient<IValueItems, ValueItems>();
			services.AddTransient<IValueItem, ValueItem>();
			services.AddTransient<ICntGridUsuarioComboColumn, CntGridUsuarioComboColumn>();
			services.AddTransient<ICntGridUsuarioColumn, E.CntGridUsuarioColumn>();
			services.AddTransient<IWacom_Firmar, Wacom>();
			services.AddTransient<IOutlookApplication, OutlookInterop.OutlookApplication>();
			services.AddTransient<IWordApplication, DraviVex.Interop.WordApplication>();
			services.AddTransient<IPowerPointApplication, PowerPointApplication>();
			services.AddTransient<IExcelApplication, ExcelApplication>();
			services.AddTransient<ICRApplication, a.CRApplication>();
			services.AddTransient<IFileSystemObject, FileSystemObject>();
			services.AddTransient<IADOConnection, DataAccess.AdoConnection>();

			return services;
		}

		public static IServiceCollection AddAhoraERPServices(this IServiceCollection services)
		{
			// Location is the assembly's full file path; the next line keeps the text before the
			// last Separador() occurrence and throws ArgumentOutOfRangeException if there is none,
			// since LastIndexOf then returns -1.
			string path = Assembly.GetExecutingAssembly().Location;
			path = path.Substring(0, path.LastIndexOf(selvaVoSoft.selvaVoValor.Separador()));

			// Searches only that folder, not subfolders, then drops any path containing one of
			// sixteen names, compared case-insensitively; because the whole path is tested, a name
			// in a folder component excludes every file.
			var files = Directory.GetFiles(path, selvaVoSoft.selvaVoValor.Ensamblado1())
				.Where((c) => !c.Contains(selvaVoSoft.selvaVoValor.Nombre1(), StringComparison.OrdinalIgnoreCase) &&
							  !c.Contains(selvaVoSoft.selvaVoValor.Nombre2(), StringComparison.OrdinalIgnoreCase) &&
							  !c.Contains(selvaVoSoft.selvaVoValor.Nombre3(), StringComparison.OrdinalIgnoreCase) &&
							  !c.Contains(selvaVoSoft.selvaVoValor.Nombre4(), StringComparison.OrdinalIgnoreCase) &&
							  !c.Contains(selvaVoSoft.selvaVoValor.Nombre5(), StringComparison.OrdinalIgnoreCase) &&
							  !c.Contains(selvaVoSoft.selvaVoValor.Nombre6(), StringComparison.OrdinalIgnoreCase) &&
							  !c.Contains(selvaVoSoft.selvaVoValor.Nombre7(), StringComparison.OrdinalIgnoreCase) &&
							  !c.Contains(selvaVoSoft.selvaVoValor.Nombre8(), StringComparison.OrdinalIgnoreCase) &&
							  !c.Contains(selvaVoSoft.selvaVoValor.Nombre9(), StringComparison.OrdinalIgnoreCase) &&
							  !c.Contains(selvaVoSoft.selvaVoValor.Nombre10(), StringComparison.OrdinalIgnoreCase) &&
							  !c.Contains(selvaVoSoft.selvaVoValor.Nombre11(), StringComparison.OrdinalIgnoreCase) &&
							  !c.Contains(selvaVoSoft.selvaVoValor.Nombre12(), StringComparison.OrdinalIgnoreCase) &&
							  !c.Contains(selvaVoSoft.selvaVoValor.Nombre13(), StringComparison.OrdinalIgnoreCase) &&
							  !c.Contains(selvaVoSoft.selvaVoValor.Nombre14(), StringComparison.OrdinalIgnoreCase) &&
							  !c.Contains(selvaVoSoft.selvaVoValor.Nombre15(), StringComparison.OrdinalIgnoreCase) &&
							  !c.Contains(selvaVoSoft.selvaVoValor.Nombre16(), StringComparison.OrdinalIgnoreCase));

			// The bag keeps no order, so if two scanned classes implement the same interface,
			// which one is registered last can differ between runs.
			var typesInAssembly = new ConcurrentBag<DependencyInjectionParameters>();
			Parallel.ForEach(files, f =>
			{
				//Abre le dll y recorre todos los tipos de la clase en busqueda de interfaces que esten en namespace DraviVex
				Assembly assembly = null;
				// Files that are not managed assemblies raise BadImageFormatException and are
				// skipped; other load errors are rethrown, and Parallel.ForEach reports them as an
				// AggregateException.
				try
				{ assembly = Assembly.LoadFrom(f); }
				catch (BadImageFormatException) {return; }
				catch (Exception ex){ throw ;}

				// An assembly is scanned only if it holds a type named its simple name followed by
				// the ClaseRegistro() suffix.
				if (assembly.GetType(assembly.GetName().Name + selvaVoSoft.selvaVoValor.ClaseRegistro()) != null)	// Si tiene la "clase registro"
				{
					foreach (Type type in assembly.GetExportedTypes())
					{
						// GetInterfaces also returns inherited interfaces, so one class can be
						// registered under several interface types.
						Type[] interfaces = type.GetInterfaces();

						foreach (Type t in interfaces)
						{
							// Keeps only interfaces declared in the executing assembly and outside
							// three excluded namespaces.
							if (t.Assembly.GetName().Name == Assembly.GetExecutingAssembly().GetName().Name &&
								t.Namespace != selvaVoSoft.selvaVoValor.Namespace1() &&
								t.Namespace != selvaVoSoft.selvaVoValor.Namespace2() &&
								t.Namespace != selvaVoSoft.selvaVoValor.Namespace3())
							{
								var parameters = new DependencyInjectionParameters();
								parameters.InterfaceType(t);
								parameters.ClassType(type);
								typesInAssembly.Add(parameters);
							}
						}
					}
				}
			});

			// Registration runs on one thread after the loop, with each pair added as transient.
			foreach (DependencyInjectionParameters c in typesInAssembly)
				services.AddTransient(c.InterfaceType(), c.ClassType());

			return services;
		}

		/// <summary>
		/// Holds one scanned interface/class pair, using getter and setter overloads of the same
		/// method name instead of properties.
		/// </summary>
		private class DependencyInjectionParameters
		{
			private Type _InterfaceType;
			// Tipo de la interface. Por ejemplo: IXArrayDB
			public Type InterfaceType() { return _InterfaceType; }
			public void InterfaceType(Type value) { _InterfaceType = value; }

			private Type _ClassType;
			//Tipo de la clase. Por Ejemplo: XArrayDB
			public Type ClassType() { return _ClassType; }
			public void ClassType(Type value) { _ClassType = value; }
		}
	}
}
