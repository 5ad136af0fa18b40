namespace Zalvovo.Engine.ManuseioEntrada.Controles
{
    /// <summary>
    /// Um comando que um jogador executou: o frame em que foi pressionado e, depois de liberado, o frame em que foi liberado.
    /// </summary>
    public class ComandoExecutado
    {
        public Comando Comando { get; private set; }

        public long FramePressionado { get; private set; }

        public long FrameLiberado { get; private set; }

        public bool AindaPressionado { get; private set; }

        public ComandoExecutado(Comando comando, long framePressionado)
        {
            Comando = comando;
            FramePressionado = framePressionado;
            AindaPressionado = true;
        }

        public void Liberar(long frameLiberado)
        {
            FrameLiberado = frameLiberado;
            AindaPressionado = false;
        }

        public override string ToString()
        {
            return Comando + " " + FramePressionado + (AindaPressionado ? " ..." : " - " + FrameLiberado);
        }
    }
}
