using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace LorririxNetExam.Tests
{
    /// <summary>
    /// Reaches a form's private controls and handlers, as its own events would.
    /// </summary>
    public static class Ui
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object target, string field)
        {
            Type type = target as Type ?? target.GetType();
            for (; type != null; type = type.BaseType)
            {
                FieldInfo f = type.GetField(field, All);
                if (f != null)
                    return (T)f.GetValue(target is Type ? null : target);
            }
            throw new MissingFieldException(field);
        }

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            try
            {
                return type.GetMethod(method, All).Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Calls an event handler (object sender, EventArgs e).
        /// </summary>
        public static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// Answers Mono's open or save file dialog (its form, inside Modal) with a file name, as
        /// if typed and confirmed.
        /// </summary>
        public static void ChooseFile(Form dialogForm, string file)
        {
            object dialog = Get<object>(dialogForm, "owner");
            Get<ComboBox>(dialog, "fileNameComboBox").Text = file;
            Get<Button>(dialog, "openSaveButton").PerformClick();
        }

        /// <summary>
        /// Runs open, which may show modal windows: each MessageBox is answered with answer (its
        /// text is returned), each other modal window goes to dialog, which must close it.
        /// Mono's MessageBox keeps its text in msgbox_text.
        /// </summary>
        public static List<string> Modal(Action open, Action<Form> dialog = null, DialogResult answer = DialogResult.Yes)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            List<Timer> timers = new List<Timer>();
            Exception error = null;
            Action watch = null;
            watch = delegate
            {
                // A timer does not tick again while its handler runs, so each window handled
                // gets a fresh timer for the windows it opens.
                Timer timer = new Timer { Interval = 50 };
                timers.Add(timer);
                timer.Tick += delegate
                {
                    Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && !seen.Contains(x));
                    if (f == null)
                        return;
                    seen.Add(f);
                    FieldInfo text = f.GetType().GetField("msgbox_text", All);
                    if (text != null)
                    {
                        texts.Add((string)text.GetValue(f));
                        f.DialogResult = answer;
                        return;
                    }
                    watch();
                    try
                    {
                        dialog(f);
                    }
                    catch (Exception ex)
                    {
                        error = error ?? ex;
                        f.Close();
                    }
                };
                timer.Start();
            };
            watch();
            try
            {
                open();
            }
            finally
            {
                timers.ForEach(t => t.Dispose());
            }
            if (error != null)
                throw error;
            return texts;
        }
    }
}
