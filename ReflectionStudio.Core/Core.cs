/*
 * Provides small shared pieces for the report screens: a user-control base with a title and an
 * overridable setup hook that takes a parameter dictionary, a data set that holds an ABPOS table,
 * trace logging of errors, one process-wide status event, and a scope that shows a wait cursor.
 */
namespace ReflectionStudio.Components.UserControls {
    public class DocumentBase : System.Windows.Controls.UserControl {
        public string Title { get; set; }
        /// <summary>
        /// The base body does nothing, so a document that does not override it ignores every
        /// parameter it is given.
        /// </summary>
        public virtual void SetUp(System.Collections.Generic.Dictionary<string, object> dicParamater) {
        }
    }
}
namespace Labs.Filtering {
    public class FilteringDataGrid : System.Windows.Controls.DataGrid {
    }
}
namespace ReflectionStudio.Core.Database {
    public class INTEXDataSet : System.Data.DataSet {
        public INTEXDataSet() {
            // Adding the table here means a new instance can return ABPOS at once; the table
            // starts with no columns until something fills it.
            Tables.Add("ABPOS");
        }
        public System.Data.DataTable ABPOS {
            get { return Tables["ABPOS"]; }
        }
    }
}
namespace ReflectionStudio.Core.Events {
    public static class Tracer {
        public static void Error(string text, System.Exception ex) {
            // The message and the exception's ToString text are joined by a newline into a single
            // trace entry.
            System.Diagnostics.Trace.TraceError(text + System.Environment.NewLine + ex);
        }
    }
    public enum StatusEventType { Start, Finished }
    public class EventDispatcher {
        public static readonly EventDispatcher Instance = new EventDispatcher();
        public event System.Action<string, StatusEventType> OnStatusChange;
        public void RaiseStatus(string text, StatusEventType type) {
            // The null check makes raising a status with no subscribers a no-op instead of a
            // NullReferenceException.
            if(OnStatusChange != null) OnStatusChange(text, type);
        }
    }
}
namespace ReflectionStudio.Core.Helpers {
    public class LongOperation : System.IDisposable {
        System.Windows.Input.Cursor oldCursor;
        public LongOperation(System.Windows.FrameworkElement element, string text) {
            // Saves the previous override, which is null when there was none, so that Dispose puts
            // it back; in nested using blocks each scope restores the cursor that was active when
            // it began.
            oldCursor = System.Windows.Input.Mouse.OverrideCursor;
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
        }
        public void Dispose() {
            System.Windows.Input.Mouse.OverrideCursor = oldCursor;
        }
    }
}
