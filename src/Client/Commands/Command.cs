/*
 * Base class for tree commands that adapts WPF ICommand to a handler. SetData supplies the icon,
 * text, handler and item data after construction. CanExecute and Execute pass the stored Data to
 * that handler and ignore the WPF parameter. SetData must run before either call, because the
 * handler is null until then.
 */
using System;
using System.Windows.Input;

namespace GUI.Client.Commands
{
    public abstract class Command : ICommandBase, ICommand
    {
        #region EventHandler

        public event EventHandler CanExecuteChanged;

        #endregion

        protected Command()
        {
            // Each instance gets a fresh Id at construction.
            Id = Guid.NewGuid();
        }

        public Guid Id { get; private set; }
        public string Icon { get; private set; }
        public string Text { get; private set; }

        public ICommandHandler CommandHandler { get; private set; }
        public ItemData Data { get; private set; }


        /// <summary>
        ///     Умеет ли данная команда работать с заданными параметрами или нет.
        /// </summary>
        /// <param name="parameter">Параметр в данном случае не используется.</param>
        public bool CanExecute(object parameter)
        {
            var handler = CanExecuteChanged;

            return CommandHandler.CanExecute(Data);
        }


        public void Execute(object parameter)
        {
            CommandHandler.Execute(Data);
        }


        public void SetData(string icon, string text, ICommandHandler handler, ItemData data)
        {
            Icon = icon;
            Text = text;
            CommandHandler = handler;
            Data = data;
        }
    }
}
