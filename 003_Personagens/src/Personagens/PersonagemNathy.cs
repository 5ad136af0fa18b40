/*
 * Character registered under the name "Nathy" that has no behaviour of its own. Every override
 * returns null: no state or action stores, and no state ids for idle, intro, victory or time-out.
 * Callers get null from each of them.
 */
namespace Zalvovo.TrafMinimal.Personagens
{
    using Jogabilidade;
    using Telas;

    public class PersonagemNathy : Personagem
    {
        public PersonagemNathy()
            : base("Nathy")
        {
        }
        
        /// <summary>
        /// Null here means no state store, and the action loader below likewise yields none.
        /// </summary>
        protected override DepositoEstados CarregarDepositoEstados()
        {
            return null;
        }

        protected override DepositoAcoes CarregarDepositoAcoes()
        {
            return null;
        }

        public override string IdEstadoGingando(TelaLuta telaLuta)
        {
            return null;
        }

        public override string IdEstadoApresentacao(TelaLuta telaLuta)
        {
            return null;
        }

        public override string IdEstadoVitoria(TelaLuta telaLuta)
        {
            return null;
        }

        public override string IdEstadoPerderTempo(TelaLuta telaLuta)
        {
            return null;
        }
    }
}
