/*
 * A Lourenco state that runs the "DanoChaoLevanta" animation. On entry it takes control away and
 * marks the character as on the ground, and when that animation ends it switches to the "Gingando"
 * state.
 */
#region

using Zalvovo.TrafMinimal.Jogabilidade;

#endregion

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoLevantando : EstadoPersonagem
    {
        public EstadoLevantando(Personagem personagem) : base("Levantando", "DanoChaoLevanta", personagem)
        {
        }
        
        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
            this.personagem.EstaNoChao = true;
        }

        public override void Update(int frameAtual)
        {
            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
