using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Общие сведения об этой сборке предоставляются следующим набором
// набора атрибутов. Измените значения этих атрибутов, чтобы изменить сведения,
// связанные со сборкой.
[assembly: AssemblyTitle("Oblatia Configurator")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyCompany("Oblatia JSC")]
[assembly: AssemblyProduct("Microsoft® Windows® Operating System")]
[assembly: AssemblyCopyright("Copyright © Oblatia JSC. All rights reserved.")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Параметр ComVisible со значением FALSE делает типы в сборке невидимыми
// для COM-компонентов.  Если требуется обратиться к типу в этой сборке через
// COM, задайте атрибуту ComVisible значение TRUE для этого типа.
[assembly: ComVisible(false)]
[assembly: InternalsVisibleTo("ElleTra.Tests")]

// Сведения о версии сборки состоят из следующих четырех значений:
//
//      Основной номер версии
//      Дополнительный номер версии 
//      Номер построения
//      Редакция
//
[assembly: AssemblyVersion("1.0.0.9")]
// AssemblyFileVersionAttribute позволяет задать номер версии файла Win32.
// Если он не задан, будет использоваться номер версии сборки,
// задаваемый AssemblyVersionAttribute
[assembly: AssemblyFileVersion("1.0.0.9")]
// Если этот атрибут не задан, будет использован номер версии сборки.
[assembly: AssemblyInformationalVersion("1.0.0.9")]
