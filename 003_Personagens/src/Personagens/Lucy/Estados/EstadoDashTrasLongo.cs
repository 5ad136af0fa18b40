/*
 * Long backward dash. On entry it makes the character controllable and applies physics with
 * ImpulsoHorizontal and Atrito from Constantes.Lucy, then shows a Dash spark and plays a sound.
 * Each Update advances that physics. When the animation ends, it zeroes the physics and switches
 * to Gingando.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    using System.Collections.Generic;

    using Zalvovo.Engine;

    using Zalvovo.TrafMinimal.Jogabilidade;
    using Zalvovo.TrafMinimal.New;
    using Zalvovo.TrafMinimal.Sparks;

    public class EstadoDashTrasLongo : EstadoPersonagem
    {
        public EstadoDashTrasLongo(Personagem personagem) : base("DashTrasLongo", "Dash02", personagem)
        {
        }

        /// <summary>
        /// Both tuning values are looked up in Constantes.Lucy on every access rather than cached.
        /// </summary>
        private float Atrito => Constantes.Lucy.Float("DashTrasLongo.Atrito");

        private float ImpulsoHorizontal => Constantes.Lucy.Float("DashTrasLongo.ImpulsoHorizontal");

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // Action ids offered after the dash. Control stays on for the whole dash, so attacks,
            // specials and jump preparations are listed here.
            return new List<string>
                       {
                           "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe",
                           "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe", "PrepararPuloTras", "PrepararPuloFrente",
                           "PrepararPuloReto"
                       };
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = true;

            this.personagem.AplicarFisica(this.ImpulsoHorizontal, 0.0f, this.Atrito, 0.0f, 0.0f, 0.0f, true);

            this.telaLuta.InserirSpark(
                new Dash(
                    this.personagem.Posicao,
                    this.personagem.ViradoParaDireita),
                PosicaoNaCamada.Frente);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Update(int frameAtual)
        {
            this.personagem.AtualizarFisica();

            if (this.AnimacaoChegouAoFim())
            {
                // Physics is zeroed before the switch so the dash motion does not carry into
                // Gingando.
                personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f, true);
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
