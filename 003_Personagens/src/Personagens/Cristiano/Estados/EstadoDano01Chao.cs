/*
 * Ground hit-reaction state. On entry it applies all-zero physics, forces Y to the floor line, and
 * adds a landing spark and sound or a drag spark, depending on whether the character arrived
 * airborne. Control stays locked until frame 9. Ground actions are listed as possible follow-ups,
 * and the state returns to Gingando when the animation ends.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoDano01Chao : EstadoPersonagem
    {
        public EstadoDano01Chao(Personagem personagem) : base("Dano01Chao", "Dano01Chao", personagem)
        {
        }

        /// <summary>
        /// Only ground action ids appear here; none of the air actions are offered from this state.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "TrafBaixoTrasEmPe",
                "TrafBaixoEmPe",
                "TrafCimaEmPe",
                "Agarrar",
                "TrafFrenteEmPe",
                "TrafTrasEmPe",
                "TrafEmPe",
                "PrepararDashTras",
                "PrepararDashFrente",
                "PrepararPuloTras",
                "PrepararPuloFrente",
                "PrepararPuloReto",
                "DefenderAbaixado",
                "DefenderEmPe",
                "Abaixar",
                "AndarFrente",
                "AndarTras"
            };
        }

        protected override void OnInicializar()
        {
            // All-zero physics is applied before the position is forced to AlturaChao; X is kept
            // and only Y is replaced.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);

            // EstaNoChao still holds the previous state's value here because it is set true only
            // at the end of this method. An airborne arrival gets the Aterrissagem sound and a
            // Pouso spark; a grounded one gets an Arrastar spark. Setting the flag earlier would
            // always take the grounded branch.
            if (!personagem.EstaNoChao)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            }
            else
            {
                telaLuta.InserirSpark(
                    new Arrastar(personagem.Posicao, personagem.ViradoParaDireita),
                    PosicaoNaCamada.Frente);
            }

            personagem.EstaControlavel = false;
            personagem.EstaNoChao = true;
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // Control comes back on frame 9, while the animation keeps running until
            // AnimacaoChegouAoFim reports true.
            if (frameAtual == 9)
            {
                personagem.EstaControlavel = true;
            }

            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
