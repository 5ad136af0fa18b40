/*
 * Landing from flight: entry marks the character grounded and controllable, calls AplicarFisica
 * with zeros, moves Y to AlturaChao, corrects facing, spawns a Pouso spark and plays a sound. Each
 * update corrects facing and returns to "Gingando" when the animation ends.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoPousarVoo : EstadoPersonagem
    {
        public EstadoPousarVoo(Personagem personagem)
            : base("PousarVoo", "VooFimChao", personagem) { }

        /// <summary>
        /// Offers the full ground set with both guards, so any of these actions can cut the landing
        /// short.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            ICollection<string> idsProximasAcoesPossiveis = new List<string>();
            idsProximasAcoesPossiveis.Add("Especial2EmPe");
            idsProximasAcoesPossiveis.Add("Especial1EmPe");
            idsProximasAcoesPossiveis.Add("TrafBaixoTrasEmPe");
            idsProximasAcoesPossiveis.Add("TrafBaixoEmPe");
            idsProximasAcoesPossiveis.Add("TrafCimaEmPe");
            idsProximasAcoesPossiveis.Add("Agarrar");
            idsProximasAcoesPossiveis.Add("TrafFrenteEmPe");
            idsProximasAcoesPossiveis.Add("TrafTrasEmPe");
            idsProximasAcoesPossiveis.Add("TrafEmPe");
            idsProximasAcoesPossiveis.Add("PrepararDashTras");
            idsProximasAcoesPossiveis.Add("PrepararDashFrente");
            idsProximasAcoesPossiveis.Add("PrepararPuloTras");
            idsProximasAcoesPossiveis.Add("PrepararPuloFrente");
            idsProximasAcoesPossiveis.Add("PrepararPuloReto");
            idsProximasAcoesPossiveis.Add("DefenderAbaixado");
            idsProximasAcoesPossiveis.Add("DefenderEmPe");
            idsProximasAcoesPossiveis.Add("Abaixar");
            idsProximasAcoesPossiveis.Add("AndarFrente");
            idsProximasAcoesPossiveis.Add("AndarTras");
            return idsProximasAcoesPossiveis;
        }

        protected override void OnInicializar()
        {
            // EstaNoChao must be set here because checks such as AcaoImpulsoVoo and
            // AcaoTrafTrasEmPe test it. Snapping Y removes any overshoot past the ground from the
            // last airborne frame.
            personagem.EstaNoChao = true;
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            personagem.Posicao = new Microsoft.Xna.Framework.Vector2(personagem.Posicao.X, cenario.AlturaChao);
            // Facing is corrected once on entry with false, and then every frame with true.
            CorrigirLado(false);
            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }

        public override void Update(int frameAtual)
        {
            CorrigirLado(true);
            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando", 1);
        }
    }
}
