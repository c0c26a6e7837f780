using System;
using System.Windows.Forms;

/// <summary>
/// Фильтр сообщений всего потока выполнения. Используется для отслеживания нажатия клавишь в рамках UI потока.
/// </summary>
internal class KeyMessageFilter : IMessageFilter
{
    /// <summary>
    /// Событие инкапсулирует функцию обратного вызова, которая вызывается при получении сообщения.
    /// </summary>
    public event EventHandler<KeyMessageEventArgs> KeyPressed;

    /// <summary>
    /// Функция обратного вызова, которая анализируещ получаемые сообщения. В случае интересующего сообщения,
    /// вызывается обработчик события <code>KeyPressed</code>, если таковой присутствует.
    /// </summary>
    /// <param name="m">Отфильтрованное сообщение.</param>
    /// <returns>Обработка сообщения дальше не будет производиться устройством преобразования сообщений.</returns>
    public bool PreFilterMessage(ref Message m)
    {
        // 256 is WM_KEYDOWN; only this message is seen, so WM_SYSKEYDOWN (Alt combinations),
        // key-up and WM_CHAR are not reported.
        const int WM_KEYFIRST = 256;

        if (m.Msg != WM_KEYFIRST)
            return false;

        // WParam holds the virtual-key code only; modifier keys are not included in the value.
        var code = (Keys)m.WParam;
        var args = new KeyMessageEventArgs(code);

        OnKeyPressed(args);

        // Returning true consumes the key so no control receives it.
        if (args.Handled)
            return true;

        return false;
    }

    protected virtual void OnKeyPressed(KeyMessageEventArgs e)
    {
        if (KeyPressed != null)
        {
            KeyPressed(this, e);
        }
    }
}

/// <summary>
/// Параметры события нажатия клавишв в рамках UI потока.
/// </summary>
internal class KeyMessageEventArgs : EventArgs
{
    private readonly Keys _code;
    private bool _filter;

    /// <summary>
    /// Код клавиши.
    /// </summary>
    public Keys Key
    {
        get { return _code; }
    }

    /// <summary>
    /// True для обработки этого события где-то в другом месте. В этом случае сообщение
    /// дальше не будет обрабатываться устройством преобразований сообщений.
    /// </summary>
    public bool Handled
    {
        get { return _filter; }
        set { _filter = value; }
    }

    public KeyMessageEventArgs(Keys code)
    {
        _code = code;
    }
}
