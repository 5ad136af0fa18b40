namespace Zalvovo.TrafMinimal
{
    /// <summary>
    /// Classe para gerenciar telas.
    /// </summary>
    public abstract class Tela
    {
        /// <summary>
        /// Chave de identificação da tela.
        /// </summary>
        public abstract string Id { get; }

        /// <summary>
        /// Método chamado quando o programa está sendo inicializado.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Método chamado em todas as telas que fazem parte da troca antes da atual ser jogada pra frente.
        /// </summary>
        public virtual void Reiniciar()
        {
        }

        /// <summary>
        /// Método chamado em todas as telas que fazem parte da troca depois da nova tela ser jogada pra frente.
        /// </summary>
        public virtual void Finalizar()
        {
        }

        /// <summary>
        /// Update da tela, atualizando a lógica da tela;
        /// </summary>
        /// <param name="frameJogo">Frame atual do jogo.</param>
        public virtual void Update(long frameJogo)
        {
        }

        /// <summary>
        /// Draw da tela, desenhando na tela.
        /// </summary>
        /// <param name="frameJogo">Frame atual do jogo.</param>
        public virtual void Draw(long frameJogo)
        {
        }
    }
}
